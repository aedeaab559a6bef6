#!/usr/bin/env bash
# Starts Police Scanner 7: the RadioReference API replacement on 127.0.0.1, then the phone, which reaches it
# through the http_proxy setting and takes its commands from this terminal or a pipe.
set -e
cd "$(dirname "$0")"
port=${PORT:-5080}
dotnet build stubs/RadioReference -v q --nologo > /dev/null
dotnet build stubs/Phone -v q --nologo > /dev/null
dotnet stubs/RadioReference/bin/Debug/net10.0/RadioReference.dll "http://127.0.0.1:$port" > /dev/null &
api=$!
trap 'kill $api' EXIT
until (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do
    sleep 0.2
done
http_proxy="http://127.0.0.1:$port" dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
