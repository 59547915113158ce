#!/usr/bin/env bash
# Builds the launcher and the stand-in server into out/, then runs the launcher as a user would.
set -u
cd "$(dirname "$0")/.."
dotnet build src -o out -v q -nologo && dotnet build stubs/IEDriverServer_32 -o out -v q -nologo || exit 1
out=$PWD/out passed=0 failed=0
cd "$(mktemp -d)"
launch() { MONO_IOMAP=all mono "$out/OracleIEDriverLauncher.exe" "$@" >o 2>e; }
check() { if grep -qxF -- "$2" "$1"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1 lacks: $2"; cat o e; fi; }

(unset JAVA_TOOL_OPTIONS; launch --port=5555 "--log-file=/tmp/My Logs/a.txt" 'say "hi"')
check o "Out: args: --port=5555|--log-file=/tmp/My Logs/a.txt|say \"hi\""
check e "Err: stand-in server ending"
check o "Out: JAVA_TOOL_OPTIONS:  -Djava.security.manager -Djava.security.policy=\"$out/\\java.policy\""

JAVA_TOOL_OPTIONS=-Xmx64m launch
check o "Out: JAVA_TOOL_OPTIONS: -Xmx64m -Djava.vendor=\"Sun Microsystems Inc.\" -Djava.security.manager -Djava.security.policy=\"$out/\\java.policy\""
ls "$out" >l
check l java.policy

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
