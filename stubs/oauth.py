#!/usr/bin/env python3
# Stand-in for the OAuth 2 sign-in service of the mail accounts (stubs/mail.sh starts it).
# POST /token: client-credentials grant for the clients listed in the file given as first argument
# (lines "client_id secret account", read on every request); the token is for that client's account
# and lasts an hour.
# POST /introspect (token=...): dovecot's token check (RFC 7662); any token not issued here is inactive.
# Listens on 127.0.0.1, port given as second argument.
import json, secrets, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

def clientes():
    return {c[0]: c[1:3] for c in (l.split() for l in open(sys.argv[1])) if len(c) == 3 and not c[0].startswith('#')}

tokens = {}


class Servicio(BaseHTTPRequestHandler):
    def do_POST(self):
        f = {k: v[0] for k, v in parse_qs(self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode()).items()}
        if self.path == '/token':
            c = clientes().get(f.get('client_id'))
            if f.get('grant_type') != 'client_credentials':
                return self.responder(400, {'error': 'unsupported_grant_type'})
            if not c or c[0] != f.get('client_secret'):
                return self.responder(401, {'error': 'invalid_client', 'error_description': 'cliente o secreto incorrecto'})
            t = secrets.token_urlsafe(32)
            tokens[t] = (c[1], time.time() + 3600)
            return self.responder(200, {'access_token': t, 'token_type': 'Bearer', 'expires_in': 3600})
        if self.path == '/introspect':
            cuenta, vence = tokens.get(f.get('token'), (None, 0))
            return self.responder(200, {'active': True, 'username': cuenta} if vence > time.time() else {'active': False})
        self.responder(404, {'error': 'not_found'})

    def responder(self, codigo, cuerpo):
        b = json.dumps(cuerpo).encode()
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(b)))
        self.end_headers()
        self.wfile.write(b)


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2])), Servicio).serve_forever()
