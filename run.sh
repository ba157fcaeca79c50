#!/usr/bin/env bash
# One command for the whole project:
#   ./run.sh test               installs what is needed, builds everything and runs all tests
#   ./run.sh start USER PASS    installs, builds and starts the client (see README)
set -euo pipefail
cd "$(dirname "$0")"
export LANG=zh_CN.GBK LC_ALL=zh_CN.GBK MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

install() {
    if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v mariadbd >/dev/null; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth locales mariadb-server gcc >/dev/null
    fi
    locale -a | grep -qi '^zh_CN.gbk$' || localedef -i zh_CN -f GBK zh_CN.GBK
}

build() {
    dotnet build SeoClient.slnx -v q -nologo
}

case "${1:-test}" in
    test)
        install
        build
        dotnet test SeoClient.slnx --no-build -v q -nologo 2>&1 | tee /tmp/seo-test.log
        ;;
    start)
        install
        build
        ;;
esac
