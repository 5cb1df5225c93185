#!/usr/bin/env python3
"""Stand-in for the program's web servers (www.monitor-hub.example,
www.monitorsite.example, www.geiger-news.example, ...), used as its HTTP proxy.

The program downloads a few files with System.Net.WebRequest (GetServerIPForm,
GetHttpForm, MessagesCheckForm).  Run it with http_proxy=http://127.0.0.1:<port>
and Mono sends each request here as "GET http://host/path HTTP/1.1".  This server
NEVER forwards anything: it answers from plain files under stubs/www/:

    www/<host, lower case>/<path>     e.g. www/www.monitor-hub.example/rnservers.txt
    www/_any/<path>                   fallback for any host (if the folder exists)

Path parts are matched without regard to case (the real servers are Windows ones).
A direct request ("GET /path" with a Host: header) is served the same way.
Anything else gets 404; CONNECT and other methods get 405.  Replies carry a
Content-Length (the program checks that it received that many bytes).

Usage: webserver.py [--port 8080] [--root DIR] [--log FILE]   (Python 3 standard library)
"""
import argparse
import os
import sys
import threading
import time
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HOST = "127.0.0.1"
ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
ANY_HOST_DIR = "_any"

TYPES = {".txt": "text/plain", ".htm": "text/html", ".html": "text/html",
         ".jpg": "image/jpeg", ".png": "image/png", ".enc": "application/octet-stream"}

_log_lock = threading.Lock()
_log_file = None


def log(msg):
    line = time.strftime("%Y-%m-%d %H:%M:%S ") + msg
    with _log_lock:
        print(line, file=sys.stderr, flush=True)
        if _log_file is not None:
            _log_file.write(line + "\n")
            _log_file.flush()


def find_child(folder, name):
    """The entry of folder named name, exact match first, then ignoring case."""
    exact = os.path.join(folder, name)
    if os.path.exists(exact):
        return exact
    try:
        for entry in os.listdir(folder):
            if entry.lower() == name.lower():
                return os.path.join(folder, entry)
    except OSError:
        pass
    return None


def resolve(root, host, path):
    """File for host+path under root, or None.  Refuses '..' and hidden parts."""
    parts = [urllib.parse.unquote(p) for p in path.split("/") if p]
    if not parts:
        return None
    for p in parts:
        if p in (".", "..") or p.startswith(".") or "\\" in p or "\0" in p:
            return None
    host = (host or "").lower().split(":")[0]
    for top in ([host] if host else []) + [ANY_HOST_DIR]:
        if not top or top.startswith(".") or "/" in top:
            continue
        cur = find_child(root, top)
        for p in parts:
            if cur is None or not os.path.isdir(cur):
                cur = None
                break
            cur = find_child(cur, p)
        if cur is not None and os.path.isfile(cur):
            return cur
    return None


class Handler(BaseHTTPRequestHandler):
    server_version = "StandInWeb/1.0"
    protocol_version = "HTTP/1.0"   # one request per connection, then close

    def log_message(self, fmt, *args):
        log("%s %s" % (self.client_address[0], fmt % args))

    def _target(self):
        target = self.path
        if target.startswith("http://") or target.startswith("https://"):
            u = urllib.parse.urlsplit(target)
            return u.hostname or "", u.path
        host = self.headers.get("Host", "")
        return host, urllib.parse.urlsplit(target).path

    def _send(self, code, body, ctype="text/plain", head_only=False):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Cache-Control", "no-cache")
        self.send_header("Connection", "close")
        self.end_headers()
        if not head_only:
            self.wfile.write(body)

    def _get(self, head_only):
        host, path = self._target()
        f = resolve(self.server.root, host, path)
        if f is None:
            log("404 %s %s" % (host, path))
            self._send(404, b"404 Not Found\r\n", head_only=head_only)
            return
        with open(f, "rb") as fh:
            body = fh.read()
        ctype = TYPES.get(os.path.splitext(f)[1].lower(), "application/octet-stream")
        log("200 %s %s -> %s (%d bytes)" % (host, path, os.path.relpath(f, self.server.root), len(body)))
        self._send(200, body, ctype, head_only)

    def do_GET(self):
        self._get(False)

    def do_HEAD(self):
        self._get(True)

    def _refuse(self):
        log("405 %s %s (not served, never forwarded)" % (self.command, self.path))
        self._send(405, b"405 Method Not Allowed\r\n")

    do_POST = do_PUT = do_DELETE = do_CONNECT = do_OPTIONS = _refuse


def main():
    global _log_file
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, default=8080)
    ap.add_argument("--root", default=ROOT, help="folder of host folders (default stubs/www)")
    ap.add_argument("--log", help="also append the log to this file")
    args = ap.parse_args()
    if args.log:
        _log_file = open(args.log, "a", encoding="utf-8")
    srv = ThreadingHTTPServer((HOST, args.port), Handler)
    srv.daemon_threads = True
    srv.root = os.path.abspath(args.root)
    log("web stand-in (proxy form, never forwards) on %s:%d serving %s" % (HOST, args.port, srv.root))
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        srv.server_close()


if __name__ == "__main__":
    main()
