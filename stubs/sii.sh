#!/usr/bin/env bash
# Stand-in for SII's authentication service (seed and token, stubs/Sii) on http://127.0.0.1:$SIC_SIIPORT/DTEWS/
# (default 8089, the address in the settings ServidorSiiProduccion/ServidorSiiCertificacion). Builds and (re)starts it.
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PORT="${SIC_SIIPORT:-8089}"
PIDF="/tmp/sic-sii-$PORT.pid" LOG="/tmp/sic-sii-$PORT.log"
if [ -f "$PIDF" ]; then kill "$(cat "$PIDF")" 2>/dev/null || true; fi
dotnet build -c Release -nologo -v q "$HERE/Sii/SiiStandIn.csproj" >/dev/null
SIC_SIIPORT="$PORT" nohup dotnet "$HERE/Sii/bin/Release/net10.0/SiiStandIn.dll" > "$LOG" 2>&1 &
echo $! > "$PIDF"
for i in $(seq 1 100); do
  if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then echo "SII stand-in on http://127.0.0.1:$PORT/DTEWS/"; exit 0; fi
  sleep 0.2
done
echo "sii.sh: the stand-in did not start; see $LOG" >&2; cat "$LOG" >&2; exit 1
