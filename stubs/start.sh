#!/usr/bin/env bash
# Starts the program against local stand-ins of its outside servers, all on 127.0.0.1:
#   regserver.py  registration (licence) server, always refuses   port 2014 (+80 if REG_PORT80=1)
#   webserver.py  web servers, as the program's HTTP proxy        port 8080
#   ftpserver.py  FTP server for the graph upload (pyftpdlib)     port 21
# then sets UseLocalLoopBack in the program's settings file (that one line only) and runs
#   MONO_IOMAP=all http_proxy=http://127.0.0.1:8080 mono src/bin/Debug/net48/TelvoTor.exe
# (under xvfb-run -a when there is no display). The stand-ins are stopped when the program exits.
#
# Usage: stubs/start.sh [--stubs-only] [program arguments...]
#   --stubs-only   start the stand-ins and wait (Ctrl-C stops them); no settings change, no program
# Environment overrides: TELVOTOR_EXE, REG_PORT, REG_PORT80, WEB_PORT, FTP_PORT, FTP_USER,
#   FTP_PASSWORD, FTP_DIR, STUBS_LOG_DIR, PYTHON.
#
# FTP upload: in the program, User Setup > Upload Graph, enter
#   Server: 127.0.0.1      Login Name: telvotor      Password: telvotor-ftp
#   Directory: (leave empty)   File Name: GGGraph.jpg   tick both Enable boxes
# The Server field is a bare host name (the program's help text: "ftp-www.earthlink.net"), so the
# stand-in listens on the standard port 21, which needs root (this script runs as root here).
# With another FTP_PORT (e.g. 2121, no root needed) enter "127.0.0.1:2121" as the Server: FTPSendForm
# builds ftp://<server>/<dir>/<file> for FtpWebRequest, which takes host:port. Uploaded files land in
# stubs/ftp-upload/.
set -u

# --- the settings file and the one line this script writes (correct here if the format changes) ---
SETTINGS_FILE_NAME="GlobalProperties.txt"
LOOPBACK_LINE="UseLocalLoopBack: Yes"
# ---------------------------------------------------------------------------------------------------

STUBS_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
REPO_DIR="$(dirname "$STUBS_DIR")"
TELVOTOR_EXE="${TELVOTOR_EXE:-$REPO_DIR/src/bin/Debug/net48/TelvoTor.exe}"
REG_PORT="${REG_PORT:-2014}"
REG_PORT80="${REG_PORT80:-0}"
WEB_PORT="${WEB_PORT:-8080}"
FTP_PORT="${FTP_PORT:-21}"
FTP_USER="${FTP_USER:-telvotor}"
FTP_PASSWORD="${FTP_PASSWORD:-telvotor-ftp}"
FTP_DIR="${FTP_DIR:-$STUBS_DIR/ftp-upload}"
LOG_DIR="${STUBS_LOG_DIR:-$STUBS_DIR/logs}"
# Debian's interpreter: it has python3-pyftpdlib (the registration and web stand-ins need only the
# standard library and run on any python3).
PYTHON="${PYTHON:-/usr/bin/python3}"
[ -x "$PYTHON" ] || PYTHON="$(command -v python3)"

# The program's data folder under Mono: Environment.SpecialFolder.Personal is $HOME and the program
# appends "GGStdData\" (SubscriptionLevel < 10); MONO_IOMAP=all maps the backslashes to folders.
DATA_DIR="$HOME/GGStdData"
SETTINGS_FILE="$DATA_DIR/ProgramDataOnly/$SETTINGS_FILE_NAME"

STUBS_ONLY=0
if [ "${1:-}" = "--stubs-only" ]; then STUBS_ONLY=1; shift; fi

PIDS=()
cleanup() {
    local pid
    for pid in "${PIDS[@]}"; do
        kill "$pid" 2>/dev/null
    done
    for pid in "${PIDS[@]}"; do
        wait "$pid" 2>/dev/null
    done
    PIDS=()
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

die() { echo "start.sh: $*" >&2; exit 1; }

port_is_open() {  # port -> 0 if something listens on 127.0.0.1:port
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

start_stub() {  # name port command... : start in the background, wait until it listens
    local name="$1" port="$2"; shift 2
    port_is_open "$port" && die "port $port is already in use; $name not started"
    "$@" >>"$LOG_DIR/$name.log" 2>&1 &
    local pid=$!
    PIDS+=("$pid")
    local i
    for i in $(seq 1 50); do
        port_is_open "$port" && { echo "  $name on 127.0.0.1:$port (pid $pid, log $LOG_DIR/$name.log)"; return 0; }
        kill -0 "$pid" 2>/dev/null || break
        sleep 0.1
    done
    tail -n 5 "$LOG_DIR/$name.log" >&2
    die "$name did not start on port $port"
}

set_loopback_line() {  # adds or replaces the one UseLocalLoopBack line, keeps every other line
    local name="${LOOPBACK_LINE%%:*}"
    mkdir -p "$(dirname "$SETTINGS_FILE")" || die "cannot create $(dirname "$SETTINGS_FILE")"
    [ -f "$SETTINGS_FILE" ] || : >"$SETTINGS_FILE"
    local tmp
    tmp="$(mktemp)" || die "mktemp failed"
    awk -v name="$name" -v line="$LOOPBACK_LINE" '
        BEGIN { done = 0; cr = "" }
        {
            l = $0
            if (sub(/\r$/, "", l)) cr = "\r"
            key = l; sub(/:.*/, "", key); gsub(/^[ \t]+|[ \t]+$/, "", key)
            if (index(l, ":") > 0 && tolower(key) == tolower(name)) {
                if (!done) { print line (($0 ~ /\r$/) ? "\r" : ""); done = 1 }
                next
            }
            print $0
        }
        END { if (!done) print line cr }
    ' "$SETTINGS_FILE" >"$tmp" || { rm -f "$tmp"; die "cannot rewrite $SETTINGS_FILE"; }
    cat "$tmp" >"$SETTINGS_FILE"   # keeps the file itself (owner, mode)
    rm -f "$tmp"
    echo "  $SETTINGS_FILE: \"$LOOPBACK_LINE\""
}

[ "$STUBS_ONLY" = 1 ] || [ -f "$TELVOTOR_EXE" ] || \
    die "program not found: $TELVOTOR_EXE (build it first, or set TELVOTOR_EXE)"
command -v mono >/dev/null || [ "$STUBS_ONLY" = 1 ] || die "mono is not installed"
"$PYTHON" -c "import pyftpdlib" 2>/dev/null || \
    die "$PYTHON has no pyftpdlib (apt-get install python3-pyftpdlib)"
mkdir -p "$LOG_DIR" "$FTP_DIR"

echo "Starting the stand-ins:"
start_stub regserver "$REG_PORT" "$PYTHON" "$STUBS_DIR/regserver.py" --port "$REG_PORT"
if [ "$REG_PORT80" = 1 ]; then
    start_stub regserver80 80 "$PYTHON" "$STUBS_DIR/regserver.py" --port 80
fi
start_stub webserver "$WEB_PORT" "$PYTHON" "$STUBS_DIR/webserver.py" --port "$WEB_PORT"
start_stub ftpserver "$FTP_PORT" "$PYTHON" "$STUBS_DIR/ftpserver.py" --port "$FTP_PORT" \
    --user "$FTP_USER" --password "$FTP_PASSWORD" --dir "$FTP_DIR"
echo "  FTP: server 127.0.0.1$([ "$FTP_PORT" = 21 ] || echo ":$FTP_PORT"), user $FTP_USER, password $FTP_PASSWORD, folder $FTP_DIR"

if [ "$STUBS_ONLY" = 1 ]; then
    echo "Stand-ins running; Ctrl-C stops them."
    wait
    exit 0
fi

set_loopback_line

RUN=(env MONO_IOMAP=all http_proxy="http://127.0.0.1:$WEB_PORT" no_proxy="127.0.0.1,localhost"
     mono "$TELVOTOR_EXE" "$@")
if [ -z "${DISPLAY:-}" ]; then
    RUN=(xvfb-run -a "${RUN[@]}")
fi
echo "Running: ${RUN[*]}"
"${RUN[@]}"
rc=$?
echo "Program exited ($rc); stopping the stand-ins."
exit "$rc"
