#!/usr/bin/env python3
"""Stand-in for the indicators that send their data blocks to DalleZo over TCP.

Each source address plays one indicator (on loopback: 127.0.0.1, 127.0.0.2, ...). It connects
to the service, sends --blocks blocks (a 16-byte header, the 2-byte code at bytes 16-17, then
CRLF text lines), reads the 26-byte answer after each and checks it, and keeps the connection
open for --hold seconds, so that stopping the service closes it.

usage: indicator.py HOST PORT SRC [SRC ...] [--blocks N] [--hold SECONDS]
"""
import argparse, socket, sys, time

HEADER = bytes([0x20, 0x03, 0x11, 0x00, 0x00, 0x00, 0x00, 0x40, 0x20, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A])
ANSWER = bytes([0x20, 0x03, 0x22, 0x00, 0x00, 0x00, 0x00, 0x1A, 0x20, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A])


def block(src, n):
    # Two production records in the order of the default IZ-7000 production fields: item no,
    # item code, item name, transaction type, weight, unit, count.
    code = b"%02d" % n
    return HEADER + code + b"\r\n" + b"501,A501,APPLE,1,1.250,kg,1\r\n" + (b"502,A502,PEAR,1,0.750,kg,%d\r\n" % n), code


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("host")
    ap.add_argument("port", type=int)
    ap.add_argument("src", nargs="+")
    ap.add_argument("--blocks", type=int, default=2)
    ap.add_argument("--hold", type=float, default=0)
    a = ap.parse_args()
    socks, ok = [], True
    for src in a.src:
        s = socket.socket()
        s.bind((src, 0))
        s.connect((a.host, a.port))
        s.settimeout(10)
        socks.append(s)
        for n in range(1, a.blocks + 1):
            data, code = block(src, n)
            s.sendall(data)
            ans = b""
            while len(ans) < 26:
                part = s.recv(26 - len(ans))
                if not part:
                    break
                ans += part
            good = ans == ANSWER + code + b"000000\r\n"
            ok &= good
            print("%s block %d: answer %s %s" % (src, n, ans.hex(" "), "ok" if good else "WRONG"))
    time.sleep(a.hold)
    for s in socks:
        s.close()
    return 0 if ok else 1


if __name__ == "__main__":
    sys.exit(main())
