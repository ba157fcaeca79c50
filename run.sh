#!/usr/bin/env bash
# One command for the whole project:
#   ./run.sh test               installs what is needed, builds everything and runs all tests
#   ./run.sh start [USER PASS]  installs, builds and starts the client (see README)
set -euo pipefail
cd "$(dirname "$0")"
export LANG=zh_CN.GBK LC_ALL=zh_CN.GBK MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 DOTNET_CLI_UI_LANGUAGE=en VSLANG=1033

install() {
    local packages="mono-devel xvfb xauth locales mariadb-server gcc fonts-wqy-microhei xdg-utils"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
    fi
    locale -a | grep -qi '^zh_CN.gbk$' || localedef -i zh_CN -f GBK zh_CN.GBK
    # MariaDB: start it, then (re)create the database and user of BLL/db/db.config and load the schema
    mariadb-admin ping >/dev/null 2>&1 || service mariadb start >/dev/null
    local cfg; cfg=$(grep -m1 '^[^#]' BLL/db/db.config)
    local db=$(sed 's/.*Database=\([^;]*\).*/\1/' <<<"$cfg") user=$(sed 's/.*User ID=\([^;]*\).*/\1/' <<<"$cfg") pass=$(sed 's/.*Password=\([^;]*\).*/\1/' <<<"$cfg")
    mariadb -e "DROP DATABASE IF EXISTS \`$db\`; CREATE DATABASE \`$db\` CHARACTER SET utf8mb4;
        CREATE OR REPLACE USER '$user'@'127.0.0.1' IDENTIFIED BY '$pass'; GRANT ALL ON \`$db\`.* TO '$user'@'127.0.0.1';"
    mariadb --default-character-set=utf8mb4 "$db" < BLL/db/schema.sql
}

build() {
    dotnet build SeoClient.slnx -v q -nologo
}

# The stand-in for the servers the client reaches (stubs/WebStub), used as HTTP proxy on 127.0.0.1:18080;
# stopped when this script ends.
webstub() {
    mono stubs/WebStub/bin/WebStub/Debug/net48/WebStub.exe 18080 > /tmp/webstub.log 2>&1 &
    local pid=$!
    trap "kill $pid 2>/dev/null" EXIT
    for _ in $(seq 100); do
        (exec 3<>/dev/tcp/127.0.0.1/18080) 2>/dev/null && return
        kill -0 $pid 2>/dev/null || break
        sleep 0.2
    done
    echo "WebStub did not start, see /tmp/webstub.log" >&2
    exit 1
}

case "${1:-test}" in
    test)
        install
        build
        webstub
        timeout 1800 xvfb-run -a dotnet test SeoClient.slnx --no-build -v q -nologo --logger "console;verbosity=normal" 2>&1 | tee /tmp/seo-test.log
        ;;
    start)
        install
        build
        webstub
        client=BLL/Start/bin/Start/Debug/net48/SeoClient.exe
        if [ -n "${DISPLAY:-}" ]; then mono "$client" "${2:-demo}" "${3:-demo123}"; else xvfb-run -a mono "$client" "${2:-demo}" "${3:-demo123}"; fi
        ;;
esac
