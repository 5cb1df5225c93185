#!/usr/bin/env bash
# Starts the program against local stand-ins of its outside servers, all on 127.0.0.1:
#   regserver.py  registration (licence) server, always refuses   port 2014 (+80 if REG_PORT80=1)
#   webserver.py  web servers, as the program's HTTP proxy        port WEB_PORT (8080)
#   ftpserver.py  FTP server for the graph upload (pyftpdlib)     port FTP_PORT (21)
# then adds the line "UseLocalLoopBack: Yes" to the program's settings file (where a name has several
# lines, the program takes the last) and runs
#   MONO_IOMAP=all http_proxy=http://127.0.0.1:8080 mono src/bin/Debug/net48/TelvoTor.exe
# (under xvfb-run -a when there is no display). The stand-ins are stopped when the program exits.
# Their logs go to stubs/logs/.
#
# Usage: stubs/start.sh [--stubs-only] [program arguments...]
#   --stubs-only   start the stand-ins and wait (Ctrl-C stops them); no settings change, no program
#
# FTP upload: in the program, User Setup > Upload Graph, enter
#   Server: 127.0.0.1      Login Name: telvotor      Password: telvotor-ftp
#   Directory: (leave empty)   File Name: GGGraph.jpg   tick both Enable boxes
# The Server field is a bare host name, so the stand-in listens on the standard port 21, which needs
# root. With another FTP_PORT (e.g. 2121) enter "127.0.0.1:2121" as the Server: FTPSendForm builds
# ftp://<server>/<dir>/<file> for FtpWebRequest, which takes host:port. Uploaded files land in
# stubs/ftp-upload/.
set -u

STUBS_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
EXE="$(dirname "$STUBS_DIR")/src/bin/Debug/net48/TelvoTor.exe"
REG_PORT80="${REG_PORT80:-0}"
WEB_PORT="${WEB_PORT:-8080}"
FTP_PORT="${FTP_PORT:-21}"
LOG_DIR="$STUBS_DIR/logs"
# Debian's interpreter, which has python3-pyftpdlib.
PYTHON=/usr/bin/python3

# The program's data folder under Mono: Environment.SpecialFolder.Personal is $HOME and the program
# appends "GGStdData\" (SubscriptionLevel < 10); MONO_IOMAP=all maps the backslashes to folders.
SETTINGS_FILE="$HOME/GGStdData/ProgramDataOnly/GlobalProperties.txt"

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

start_stub() {  # name port script args... : start in the background, wait until it listens
    local name="$1" port="$2" script="$3"; shift 3
    port_is_open "$port" && die "port $port is already in use; $name not started"
    "$PYTHON" "$STUBS_DIR/$script" "$@" >>"$LOG_DIR/$name.log" 2>&1 &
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

[ "$STUBS_ONLY" = 1 ] || [ -f "$EXE" ] || die "program not found: $EXE (build it first)"
command -v mono >/dev/null || [ "$STUBS_ONLY" = 1 ] || die "mono is not installed"
"$PYTHON" -c "import pyftpdlib" 2>/dev/null || \
    die "$PYTHON has no pyftpdlib (apt-get install python3-pyftpdlib)"
mkdir -p "$LOG_DIR"

echo "Starting the stand-ins:"
start_stub regserver 2014 regserver.py
if [ "$REG_PORT80" = 1 ]; then
    start_stub regserver80 80 regserver.py --port 80
fi
start_stub webserver "$WEB_PORT" webserver.py --port "$WEB_PORT"
start_stub ftpserver "$FTP_PORT" ftpserver.py --port "$FTP_PORT"

if [ "$STUBS_ONLY" = 1 ]; then
    echo "Stand-ins running; Ctrl-C stops them."
    wait
    exit 0
fi

mkdir -p "$(dirname "$SETTINGS_FILE")" || die "cannot create $(dirname "$SETTINGS_FILE")"
grep -qx "UseLocalLoopBack: Yes" "$SETTINGS_FILE" 2>/dev/null || \
    echo "UseLocalLoopBack: Yes" >>"$SETTINGS_FILE" || die "cannot write $SETTINGS_FILE"

RUN=(env MONO_IOMAP=all http_proxy="http://127.0.0.1:$WEB_PORT" no_proxy="127.0.0.1,localhost"
     mono "$EXE" "$@")
if [ -z "${DISPLAY:-}" ]; then
    RUN=(xvfb-run -a "${RUN[@]}")
fi
echo "Running: ${RUN[*]}"
"${RUN[@]}"
rc=$?
echo "Program exited ($rc); stopping the stand-ins."
exit "$rc"
