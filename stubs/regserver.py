#!/usr/bin/env python3
"""Stand-in for the network's registration (licence) server.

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
before it has read the reply.  Every exchange is logged to standard error.

Usage: regserver.py [--port 2014]   (Python 3 standard library)
"""
import argparse
import logging
import socket
import socketserver

HOST = "127.0.0.1"
MAX_REQUEST = 64 * 1024
READ_TIMEOUT = 30.0      # seconds to wait for the blank line that ends a request
LINGER_TIMEOUT = 60.0    # seconds to keep the socket open after the reply

# The value carries no ':' (the client keeps only the text between the 1st and 2nd
# colon) and is valid both as hex and as base64, so a decrypt routine can parse it;
# it never contains the ";Plain text." marker.
REFUSAL = ("X-CysaNiaStation: 5265667573656421\r\n"
           "X-CysaNiaRefused: Registration refused by the local stand-in\r\n"
           "X-CysaNiaLast: Last\r\n"
           "\r\n")
# Port 80 requests come with an HTTP request line; they are answered with a status line
# too.  The client ignores every line without "X-CysaNia" in it.
HTTP_HEAD = ("HTTP/1.1 200 OK\r\n"
             "Content-Type: text/plain\r\n"
             "Cache-Control: no-cache\r\n")


def request_complete(data):
    if b"\r\n\r\n" in data or b"\n\n" in data:
        return True
    # Also accept a request whose blank line has not arrived yet but whose last line has.
    return b"X-CysaNiaLast" in data and data.endswith(b"\n")


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        sock = self.request
        peer = "%s:%d" % self.client_address[:2]
        sock.settimeout(READ_TIMEOUT)
        data = b""
        try:
            while not request_complete(data) and len(data) < MAX_REQUEST:
                chunk = sock.recv(4096)
                if not chunk:
                    break
                data += chunk
        except socket.timeout:
            logging.info("%s timed out waiting for the end of the request", peer)
        except OSError as e:
            logging.info("%s read error: %s", peer, e)
            return
        if not data:
            logging.info("%s connected and closed without a request", peer)
            return

        lines = data.decode("utf-8", "replace").replace("\r\n", "\n").split("\n")
        command = ""
        for l in lines:
            if l.lower().startswith("x-cysaniacommand:"):
                command = l.split(":", 1)[1].strip()
        http_wrapped = lines[0].startswith("GET ") or lines[0].startswith("POST ")
        logging.info("%s request (%d bytes), command %r:", peer, len(data), command)
        for l in lines:
            if l:
                logging.info("    > %s", l)

        reply = (HTTP_HEAD + REFUSAL) if http_wrapped else REFUSAL
        try:
            sock.sendall(reply.encode("ascii"))
        except OSError as e:
            logging.info("%s could not send the refusal: %s", peer, e)
            return
        for l in reply.split("\r\n"):
            if l:
                logging.info("    < %s", l)
        logging.info("%s refused (command %r)", peer, command)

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
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, default=2014)
    args = ap.parse_args()
    logging.basicConfig(level=logging.INFO, format="%(asctime)s %(message)s",
                        datefmt="%Y-%m-%d %H:%M:%S")
    with Server((HOST, args.port), Handler) as srv:
        logging.info("registration stand-in (always refuses) listening on %s:%d", HOST, args.port)
        try:
            srv.serve_forever()
        except KeyboardInterrupt:
            pass


if __name__ == "__main__":
    main()
