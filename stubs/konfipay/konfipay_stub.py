"""Stand-in for the Konfipay bank API (pelsaria.Konfipay.KonfipayClient), on 127.0.0.1 only.

GET  /camt/<clientId>  oldest camt file in <dir>/<clientId>/*.xml not fetched before (it is
                       renamed to .xml.done); 204 when there is none.
POST /sepa             a pain.001 or pain.008 file; it must parse, and NbOfTxs/CtrlSum must match
                       its transactions. Kept as <dir>/uploads/<id>.xml; answers 201 "/uploads/<id>",
                       else 400 with the reason.
Every request needs "Authorization: Bearer <api-key>".
Start: python3 konfipay_stub.py --dir DATA --api-key KEY [--port N]  (prints "port N" when ready)
"""
import argparse
import glob
import os
import uuid
import xml.etree.ElementTree as ET
from decimal import Decimal
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PAIN = {"CstmrCdtTrfInitn": "CdtTrfTxInf", "CstmrDrctDbtInitn": "DrctDbtTxInf"}


def local(tag):
    return tag.rsplit("}", 1)[-1]


def check_pain(body):
    """Returns None for a good pain file, else the reason."""
    try:
        root = ET.fromstring(body)
    except ET.ParseError as e:
        return "not XML: %s" % e
    msg = root[0] if len(root) else None
    if local(root.tag) != "Document" or msg is None or local(msg.tag) not in PAIN \
            or ":pain.00" not in root.tag:
        return "no pain.001/pain.008 document"
    txs = [e for e in msg.iter() if local(e.tag) == PAIN[local(msg.tag)]]
    hdr = {local(e.tag): e.text for e in next((e for e in msg if local(e.tag) == "GrpHdr"), [])}
    if hdr.get("NbOfTxs") != str(len(txs)):
        return "NbOfTxs %s but %d transactions" % (hdr.get("NbOfTxs"), len(txs))
    amounts = [Decimal(e.text) for t in txs for e in t.iter() if local(e.tag) == "InstdAmt"]
    if hdr.get("CtrlSum") is not None and Decimal(hdr["CtrlSum"]) != sum(amounts):
        return "CtrlSum %s but transactions sum to %s" % (hdr["CtrlSum"], sum(amounts))
    return None


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, text="", ctype="text/plain"):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        if self.headers.get("Authorization") == "Bearer " + self.server.api_key:
            return True
        self.answer(401, "unauthorized")
        return False

    def do_GET(self):
        parts = self.path.strip("/").split("/")
        if len(parts) != 2 or parts[0] != "camt" or parts[1] in ("", ".", "..", "uploads"):
            return self.answer(404, "not found")
        if not self.authorized():
            return
        files = sorted(glob.glob(os.path.join(self.server.dir, parts[1], "*.xml")))
        if not files:
            return self.answer(204)
        with open(files[0], encoding="utf-8") as f:
            text = f.read()
        os.rename(files[0], files[0] + ".done")
        self.answer(200, text, "application/xml")

    def do_POST(self):
        if self.path.strip("/") != "sepa":
            return self.answer(404, "not found")
        if not self.authorized():
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        reason = check_pain(body)
        if reason:
            return self.answer(400, reason)
        pid = str(uuid.uuid4())
        os.makedirs(os.path.join(self.server.dir, "uploads"), exist_ok=True)
        with open(os.path.join(self.server.dir, "uploads", pid + ".xml"), "wb") as f:
            f.write(body)
        self.answer(201, "/uploads/" + pid)


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--dir", required=True)
    ap.add_argument("--api-key", required=True)
    ap.add_argument("--port", type=int, default=0)
    args = ap.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.dir, server.api_key = args.dir, args.api_key
    print("port %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
