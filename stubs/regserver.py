#!/usr/bin/env python3
"""Stand-in for the registration (licence) server of the Radiation Network.

The real server answers the program's "X-CysaNia" line protocol on TCP port 2014
(or 80 when the program's "Use Port 80" setting is on).  This stand-in listens on
127.0.0.1 only and ALWAYS REFUSES: it makes no key, accepts none, and its reply
never carries the plain-text marker that SendSetRegistrationKey's
ProcessRegistrationFromServer looks for, so the program stays in demo mode.

What the program sends (SendSetRegistrationKey.ExchangeMessages), CRLF lines ending
in a blank line, in one write:
    [port 80 only] GET|POST /<token>.pl HTTP/1.1   + Host: line
    X-CysaNiaStation: <station>;520;<token>
    [port 80 only] User-agent / Cache-Control / HTTP_CONNECTION lines
    X-CysaNiaCommand: GetRegistrationStd        (GetRegistration at level >= 10)
    X-CysaNia1: <token>
    X-CysaNiaLast: Last
    <blank line>

What it reads back (BasicTCPClient): only lines containing "X-CysaNia"; the reply is
complete when X-CysaNiaStation and X-CysaNiaLast both hold >= 2 characters.  This
stand-in answers every request (any command) at once with:
    X-CysaNiaStation: 5265667573656421        (hex/base64-safe filler, no marker)
    X-CysaNiaRefused: Registration refused by the local stand-in
    X-CysaNiaLast: Last
The program decrypts the station value with the user's key, does not find the
marker and reports "Please enter a new registration key." (or an error from its
decrypt), i.e. the registration ends refused.  The socket stays open until the
program closes it (or 60 s pass), so the program never sees a half-closed stream
before it has read the reply.

Usage: regserver.py [--port 2014] [--port 80] [--log FILE]   (Python 3 standard library)
"""
import argparse
import socket
import socketserver
import sys
import threading
import time

HOST = "127.0.0.1"
MAX_REQUEST = 64 * 1024
READ_TIMEOUT = 30.0      # seconds to wait for the blank line that ends a request
LINGER_TIMEOUT = 60.0    # seconds to keep the socket open after the reply

# The value carries no ':' (the client keeps only the text between the 1st and 2nd
# colon) and is valid both as hex and as base64, so a decrypt routine can parse it;
# it never contains the ";Plain text." marker.
REFUSAL_STATION = "5265667573656421"
REFUSAL_TEXT = "Registration refused by the local stand-in"

_log_lock = threading.Lock()
_log_file = None


def log(msg):
    line = time.strftime("%Y-%m-%d %H:%M:%S ") + msg
    with _log_lock:
        print(line, file=sys.stderr, flush=True)
        if _log_file is not None:
            _log_file.write(line + "\n")
            _log_file.flush()


def build_refusal(http_wrapped):
    body = ("X-CysaNiaStation: " + REFUSAL_STATION + "\r\n"
            "X-CysaNiaRefused: " + REFUSAL_TEXT + "\r\n"
            "X-CysaNiaLast: Last\r\n"
            "\r\n")
    if not http_wrapped:
        return body.encode("ascii")
    # Port 80 requests come with an HTTP request line; answer with a status line too.
    # The client ignores every line without "X-CysaNia" in it.
    head = ("HTTP/1.1 200 OK\r\n"
            "Content-Type: text/plain\r\n"
            "Cache-Control: no-cache\r\n")
    return (head + body).encode("ascii")


def request_complete(data):
    if b"\r\n\r\n" in data or b"\n\n" in data:
        return True
    # Also accept a request whose blank line has not arrived yet but whose last line has.
    return b"X-CysaNiaLast" in data and data.endswith(b"\n")


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        sock = self.request
        peer = "%s:%d" % self.client_address[:2]
        port = sock.getsockname()[1]
        sock.settimeout(READ_TIMEOUT)
        data = b""
        try:
            while not request_complete(data) and len(data) < MAX_REQUEST:
                chunk = sock.recv(4096)
                if not chunk:
                    break
                data += chunk
        except socket.timeout:
            log("[%d] %s timed out waiting for the end of the request" % (port, peer))
        except OSError as e:
            log("[%d] %s read error: %s" % (port, peer, e))
            return
        if not data:
            log("[%d] %s connected and closed without a request" % (port, peer))
            return

        text = data.decode("utf-8", "replace")
        lines = [l for l in text.replace("\r\n", "\n").split("\n")]
        command = ""
        for l in lines:
            if l.lower().startswith("x-cysaniacommand:"):
                command = l.split(":", 1)[1].strip()
        first = lines[0] if lines else ""
        http_wrapped = first.startswith("GET ") or first.startswith("POST ")
        log("[%d] %s request (%d bytes), command %r:" % (port, peer, len(data), command))
        for l in lines:
            if l:
                log("    > " + l)

        reply = build_refusal(http_wrapped)
        try:
            sock.sendall(reply)
        except OSError as e:
            log("[%d] %s could not send the refusal: %s" % (port, peer, e))
            return
        for l in reply.decode("ascii").split("\r\n"):
            if l:
                log("    < " + l)
        log("[%d] %s refused (command %r)" % (port, peer, command))

        # Wait for the program to close its side; ignore anything else it sends.
        sock.settimeout(LINGER_TIMEOUT)
        try:
            while sock.recv(4096):
                pass
        except OSError:
            pass


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    global _log_file
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, action="append",
                    help="port to listen on (repeatable; default 2014)")
    ap.add_argument("--log", help="also append the log to this file")
    args = ap.parse_args()
    ports = args.port or [2014]
    if args.log:
        _log_file = open(args.log, "a", encoding="utf-8")

    servers = []
    for p in ports:
        srv = Server((HOST, p), Handler)
        servers.append(srv)
        threading.Thread(target=srv.serve_forever, daemon=True).start()
        log("registration stand-in (always refuses) listening on %s:%d" % (HOST, p))
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass
    finally:
        for srv in servers:
            srv.shutdown()
            srv.server_close()


if __name__ == "__main__":
    main()
