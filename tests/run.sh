#!/usr/bin/env bash
# Builds the post-process step, zips a folder with it, and checks the error path.
cd "$(dirname "$0")/.." || exit 1
project=src/projects/Pipeline2/lib/processors/postprocess
dotnet build "$project" -v q -nologo || exit 1
tmp=$(mktemp -d); trap 'rm -rf "$tmp"' EXIT
run() { dotnet run --no-build --project "$project" -- "$@"; }
passed=0 failed=0
check() { if [ "$1" = "$2" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $3: got '$1'"; fi; }

mkdir "$tmp/in" && touch "$tmp/in/"{a.clip,b.clip,c.anim,d.txt}
run --inputdir "$tmp/in" --outputfile "$tmp/out.zip"
check "$?" 0 "zip exit code"
check "$(unzip -Z1 "$tmp/out.zip" | sort | tr '\n' ' ')" "a.clip b.clip c.anim " "zip contents"

out=$(run -i "$tmp/in" -o "$tmp/missing/out.zip")
check "$?" 1 "error exit code"
check "$(grep -c 'Error: Could not zip the following files:' <<< "$out")" 1 "error message"

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
