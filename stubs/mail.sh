#!/usr/bin/env bash
# Mail servers for the program, on 127.0.0.1: Debian's dovecot (IMAP on 143, SMTP submission on 587,
# LMTP delivery) signing users in only with OAuth 2 tokens (XOAUTH2, OAUTHBEARER) that it checks
# against the sign-in stand-in stubs/oauth.py (port 8180, clients in stubs/oauth-clientes), and
# Debian's OpenSMTPD on port 10025, where submission relays, delivering every recipient (any address)
# through dovecot's LMTP into the maildir /var/mail/sic/<domain>/<user>.
# Idempotent: rewrites the configuration, reloads dovecot, starts what is not running. Needs root,
# dovecot-imapd, dovecot-submissiond, dovecot-lmtpd and opensmtpd; without them it only warns.
# Logs in $SIC_MAIL_LOG (default /tmp/sic-mail).
set -uo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
LOGS="${SIC_MAIL_LOG:-/tmp/sic-mail}"
OAUTH_PORT=8180
CONF=/etc/dovecot/sic.conf

if [ "$(id -u)" != 0 ] || ! command -v dovecot >/dev/null || ! command -v smtpd >/dev/null \
   || [ ! -x /usr/lib/dovecot/submission ] || [ ! -x /usr/lib/dovecot/lmtp ]; then
  echo "mail: needs root, dovecot-imapd, dovecot-submissiond, dovecot-lmtpd and opensmtpd; no mail servers" >&2
  exit 0
fi
mkdir -p "$LOGS" /var/mail/sic && chown mail:mail /var/mail/sic

# Running servers are kept (their tokens and sessions stay valid); each starts when it is not running
# (the sign-in stand-in also when it runs from another checkout, smtpd also when its configuration changed).
pid=$(cat /run/sic-oauth.pid 2>/dev/null)
if ! grep -q "$HERE/oauth.py" "/proc/$pid/cmdline" 2>/dev/null; then
  [ -n "$pid" ] && kill "$pid" 2>/dev/null && sleep 0.3
  nohup python3 "$HERE/oauth.py" "$HERE/oauth-clientes" $OAUTH_PORT >> "$LOGS/oauth.log" 2>&1 &
  echo $! > /run/sic-oauth.pid
fi

cat > /etc/dovecot/sic-oauth2.conf.ext <<EOT
introspection_mode = post
introspection_url = http://127.0.0.1:$OAUTH_PORT/introspect
force_introspection = yes
username_attribute = username
active_attribute = active
active_value = true
EOT
cat > $CONF <<EOT
protocols = imap submission lmtp
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_mechanisms = xoauth2 oauthbearer
log_path = $LOGS/dovecot.log
hostname = empresa.example
postmaster_address = postmaster@empresa.example
mail_location = maildir:/var/mail/sic/%d/%n
mail_uid = mail
mail_gid = mail
first_valid_uid = 8
passdb {
  driver = oauth2
  mechanisms = xoauth2 oauthbearer
  args = /etc/dovecot/sic-oauth2.conf.ext
}
userdb {
  driver = static
  args = allow_all_users=yes
}
service imap-login {
  inet_listener imap {
    port = 143
  }
}
service submission-login {
  inet_listener submission {
    port = 587
  }
}
service lmtp {
  unix_listener lmtp {
    mode = 0666
  }
}
submission_relay_host = 127.0.0.1
submission_relay_port = 10025
EOT
# A dovecot started with another configuration (e.g. Debian's own) is stopped first.
pid=$(cat /run/dovecot/master.pid 2>/dev/null)
if grep -q "$CONF" "/proc/$pid/cmdline" 2>/dev/null; then
  doveadm -c $CONF reload
else
  [ -n "$pid" ] && kill "$pid" 2>/dev/null && sleep 1
  dovecot -c $CONF
fi

smtpd_conf='listen on 127.0.0.1 port 10025
action "buzon" lmtp "/run/dovecot/lmtp" rcpt-to virtual { "@" = mail }
match from local for any action "buzon"'
pid=$(cat /run/sic-smtpd.pid 2>/dev/null)
if [ "$smtpd_conf" != "$(cat /etc/dovecot/sic-smtpd.conf 2>/dev/null)" ] || ! kill -0 "$pid" 2>/dev/null; then
  echo "$smtpd_conf" > /etc/dovecot/sic-smtpd.conf
  [ -n "$pid" ] && kill "$pid" 2>/dev/null && sleep 0.5
  nohup smtpd -d -f /etc/dovecot/sic-smtpd.conf >> "$LOGS/smtpd.log" 2>&1 &
  echo $! > /run/sic-smtpd.pid
fi

for p in $OAUTH_PORT 143 587 10025; do
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/$p) 2>/dev/null && break; sleep 0.2; done
done
echo "mail: IMAP 127.0.0.1:143, submission 587, delivery SMTP 10025, sign-in http://127.0.0.1:$OAUTH_PORT; logs in $LOGS"
