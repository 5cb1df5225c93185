#!/usr/bin/env python3
"""Stand-in for the program's web servers (www.monitor-hub.example,
www.monitorsite.example, www.geiger-news.example, ...), used as its HTTP proxy.

The program downloads a few files with System.Net.WebRequest (GetServerIPForm,
GetHttpForm, MessagesCheckForm).  Run it with http_proxy=http://127.0.0.1:<port>
and Mono sends each request here as "GET http://host/path HTTP/1.1".  This server
NEVER forwards anything: it answers from plain files under stubs/www/:

    www/<host, lower case>/<path>     e.g. www/www.monitor-hub.example/rnservers.txt

A direct request ("GET /path" with a Host: header) is served the same way.
Anything else gets 404; other methods get 501 from http.server.  Replies carry a
Content-Length (the program checks that it received that many bytes).  Every
request is logged to standard error.

Usage: webserver.py [--port 8080]   (Python 3 standard library)
"""
import argparse
import logging
import os
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HOST = "127.0.0.1"
ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "www")
TYPES = {".txt": "text/plain", ".htm": "text/html"}


def resolve(host, path):
    """File for host+path under ROOT, or None.  Refuses '..', hidden and empty parts."""
    parts = [host.lower().split(":")[0]] + [urllib.parse.unquote(p) for p in path.split("/") if p]
    if len(parts) < 2:
        return None
    for p in parts:
        if not p or p.startswith(".") or "/" in p or "\\" in p or "\0" in p:
            return None
    f = os.path.join(ROOT, *parts)
    return f if os.path.isfile(f) else None


class Handler(BaseHTTPRequestHandler):
    server_version = "StandInWeb/1.0"
    protocol_version = "HTTP/1.0"   # one request per connection, then close

    def log_message(self, fmt, *args):
        logging.info("%s %s", self.client_address[0], fmt % args)

    def _send(self, code, body, ctype="text/plain"):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Cache-Control", "no-cache")
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "")
        f = resolve(host, url.path)
        if f is None:
            logging.info("404 %s %s", host, url.path)
            self._send(404, b"404 Not Found\r\n")
            return
        with open(f, "rb") as fh:
            body = fh.read()
        logging.info("200 %s %s -> %s (%d bytes)", host, url.path, os.path.relpath(f, ROOT), len(body))
        self._send(200, body, TYPES.get(os.path.splitext(f)[1].lower(), "application/octet-stream"))


def main():
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, default=8080)
    args = ap.parse_args()
    logging.basicConfig(level=logging.INFO, format="%(asctime)s %(message)s",
                        datefmt="%Y-%m-%d %H:%M:%S")
    with ThreadingHTTPServer((HOST, args.port), Handler) as srv:
        logging.info("web stand-in (proxy form, never forwards) on %s:%d serving %s", HOST, args.port, ROOT)
        try:
            srv.serve_forever()
        except KeyboardInterrupt:
            pass


if __name__ == "__main__":
    main()
