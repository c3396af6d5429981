#!/bin/sh
cd "$(dirname "$0")"
mkdir -p src/bin
mcs -nologo -r:System.Web -out:src/bin/Host.exe stubs/Host.cs && exec mono src/bin/Host.exe "$PWD/src" "${PORT:-8080}"
