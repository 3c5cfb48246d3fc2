#!/usr/bin/env python3
"""Stand-in for the vendor's servers, on 127.0.0.1 only.

GET  /pad_file.xml  the PAD version file that Checker reads (Program_Version, Primary_Download_URL,
                    Program_Change_Info): the file given by --pad.
POST /email.asmx    the e-mail web service (SOAP 1.1, operation Send) that FeedbackForm calls: each
                    message received is appended to the file given by --inbox.
"""
import argparse
import http.server
import xml.etree.ElementTree as ET

NS = "http://www.vendor.example/email"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"


def make_handler(pad, inbox):
    class Handler(http.server.BaseHTTPRequestHandler):
        def reply(self, code, body, ctype):
            data = body.encode("utf-8")
            self.send_response(code)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def do_GET(self):
            if self.path.split("?")[0] != "/pad_file.xml":
                return self.reply(404, "not found", "text/plain")
            with open(pad, encoding="utf-8") as f:
                self.reply(200, f.read(), "text/xml; charset=utf-8")

        def do_POST(self):
            if self.path.split("?")[0] != "/email.asmx":
                return self.reply(404, "not found", "text/plain")
            body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
            send = ET.fromstring(body).find(".//{%s}Send" % NS)
            if send is None:
                return self.reply(500, fault("no Send operation in the request"), "text/xml; charset=utf-8")
            fields = {name: send.findtext("{%s}%s" % (NS, name)) or "" for name in ("from", "subject", "body")}
            with open(inbox, "a", encoding="utf-8") as f:
                f.write("From: %(from)s\nSubject: %(subject)s\n\n%(body)s\n.\n" % fields)
            self.reply(200, envelope('<SendResponse xmlns="%s" />' % NS), "text/xml; charset=utf-8")

        def log_message(self, fmt, *args):
            pass

    return Handler


def envelope(content):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s'
            '</soap:Body></soap:Envelope>' % (SOAP, content))


def fault(text):
    return envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>" % text)


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--pad", required=True)
    parser.add_argument("--inbox", required=True)
    args = parser.parse_args()
    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), make_handler(args.pad, args.inbox))
    server.serve_forever()


if __name__ == "__main__":
    main()
