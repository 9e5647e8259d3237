#!/usr/bin/env bash
# Builds the program and starts it under Mono, with the local FTP server (Debian's pyftpdlib on
# 127.0.0.1:2121, user norrelin, password norrelin, files in ./ftp-root) beside it.
set -eu
cd "$(dirname "$0")"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 1024x768x24" bash "$0" "$@"; fi
dotnet build 001_ExcelNorrelin/Excel_Norrelin.csproj
mkdir -p ftp-root
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d ftp-root -u norrelin -P norrelin &
ftp=$!
trap 'kill $ftp' EXIT
MONO_IOMAP=all mono 001_ExcelNorrelin/bin/Debug/net48/Excel_Norrelin.exe
