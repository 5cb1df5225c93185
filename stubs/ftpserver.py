#!/usr/bin/python3
"""Stand-in for the user's FTP server that receives the graph upload
(User Setup > Upload Graph, FTPConfigFileSendForm / FTPManagerForm).

Debian's python3-pyftpdlib (apt-get install python3-pyftpdlib), run by the
system interpreter /usr/bin/python3.  Listens on 127.0.0.1 only, one user
("telvotor", password "telvotor-ftp") with full rights in one upload folder;
passive mode (the program uses passive FTP).

Defaults: port 21 (the program's FTP server field is usually a bare host name, so the
standard port; needs root; "127.0.0.1:PORT" also works there), folder stubs/ftp-upload/.

Usage: ftpserver.py [--port 21] [--dir DIR] [--log FILE]
"""
import argparse
import logging
import os

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

HERE = os.path.dirname(os.path.abspath(__file__))


def main():
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument("--port", type=int, default=21)
    ap.add_argument("--dir", default=os.path.join(HERE, "ftp-upload"))
    ap.add_argument("--log", help="log file (default: standard error)")
    args = ap.parse_args()

    logging.basicConfig(filename=args.log, level=logging.INFO,
                        format="%(asctime)s ftp %(message)s", datefmt="%Y-%m-%d %H:%M:%S")
    folder = os.path.abspath(args.dir)
    os.makedirs(folder, exist_ok=True)

    authorizer = DummyAuthorizer()
    # e l r a d f m w: cd, list, read, append, delete, rename, mkdir, write
    authorizer.add_user("telvotor", "telvotor-ftp", folder, perm="elradfmw")

    handler = FTPHandler
    handler.authorizer = authorizer
    handler.banner = "FTP stand-in for the graph upload ready."

    server = FTPServer(("127.0.0.1", args.port), handler)
    logging.info("FTP stand-in on 127.0.0.1:%d, folder %s", args.port, folder)
    server.serve_forever()


if __name__ == "__main__":
    main()
