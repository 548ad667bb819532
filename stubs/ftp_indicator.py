#!/usr/bin/python3
"""Stand-in for an indicator's FTP server, which AldeLor's FtpOperateThread talks to.

It serves ROOT on 127.0.0.1:PORT to one user, keeps what is sent, and, like an indicator, writes
an answer file after each upload: NAME.TXT gets NAME.ANS beside it. Mono's FtpWebRequest asks for
SIZE without switching to binary type, so SIZE is answered in ASCII mode too.
Needs Debian's python3-pyftpdlib, so run it with /usr/bin/python3.

With --scale it stands in for a network scale's FTP server instead (the client's FTP Send
entries): it takes an anonymous login that may write, and writes no answer files.

usage: ftp_indicator.py ROOT PORT [--user USER] [--password PASSWORD] [--scale]
"""
import argparse, os
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class IndicatorHandler(FTPHandler):
    answers = True

    def ftp_SIZE(self, path):
        self._current_type = "i"
        return FTPHandler.ftp_SIZE(self, path)

    def on_file_received(self, file):
        if not self.answers:
            return
        with open(os.path.splitext(file)[0] + ".ANS", "wb") as f:
            f.write(b"OK,%d\r\n" % os.path.getsize(file))


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("root")
    ap.add_argument("port", type=int)
    ap.add_argument("--user", default="indicator")
    ap.add_argument("--password", default="indicator")
    ap.add_argument("--scale", action="store_true")
    a = ap.parse_args()
    auth = DummyAuthorizer()
    auth.add_user(a.user, a.password, a.root, perm="elradfmw")
    if a.scale:
        auth.add_anonymous(a.root, perm="elradfmw")
        IndicatorHandler.answers = False
    IndicatorHandler.authorizer = auth
    FTPServer(("127.0.0.1", a.port), IndicatorHandler).serve_forever()


if __name__ == "__main__":
    main()
