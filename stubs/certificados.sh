#!/usr/bin/env bash
# Stand-in data: self-signed test certificates (PFX) of the RUTs that sign DTE answers, made with
# openssl, printed as the SQL rows of certificado_empresa that stubs/seed.sql holds. The password is
# encrypted as SIC/S_Cifrado decrypts it (AES-256-CBC, key SHA-256 of its text, IV before the data).
# Usage: bash stubs/certificados.sh > /tmp/cert.sql  (then paste into stubs/seed.sql)
set -euo pipefail
pass=sic1234
key=$(printf '%s' 'SIC Sistema de Compras' | openssl dgst -sha256 -hex | awk '{print $2}')
iv=$(openssl rand -hex 16)
cifrada=$( (printf '%s' "$iv" | xxd -r -p; printf '%s' "$pass" | openssl enc -aes-256-cbc -K "$key" -iv "$iv") | base64 -w0)
d=$(mktemp -d)
for x in '76111222-8:Alimentos del Sur SpA' '96549220-8:Empresa Relacionada SpA' '76006216-2:Servicios Compartidos SpA'; do
  rut=${x%%:*}
  openssl req -x509 -newkey rsa:1024 -nodes -days 3650 -subj "/CN=${x#*:}/serialNumber=$rut" -keyout "$d/k" -out "$d/c" 2>/dev/null
  openssl pkcs12 -export -legacy -inkey "$d/k" -in "$d/c" -passout "pass:$pass" -out "$d/p"
  echo "insert into certificado_empresa values ('$rut', decode('$(base64 -w0 "$d/p")', 'base64'), '$cifrada');"
done
rm -r "$d"
