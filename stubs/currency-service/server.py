#!/usr/bin/env python3
"""Stand-in for the currency web service, which can't be had here.

Answers the SOAP 1.1 call ConversionRate(FromCurrency, ToCurrency) on 127.0.0.1, working each
cross rate out from rates.json beside this file (units of each currency per US dollar).
The program's .config file points its client at http://127.0.0.1:8731/CurrencyConvertor.asmx.

    python3 stubs/currency-service/server.py [--port 8731]
"""
import argparse
import json
import os
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "http://www.webserviceX.NET/"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>%s</soap:Body></soap:Envelope>')

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "rates.json")) as f:
    RATES = json.load(f)


def conversion_rate(body):
    """Returns the rate asked for in a SOAP request body; raises ValueError when it can't."""
    call = ET.fromstring(body).find(".//{%s}ConversionRate" % NS)
    if call is None:
        raise ValueError("no ConversionRate call")
    codes = [(call.findtext("{%s}%s" % (NS, name)) or "").strip() for name in ("FromCurrency", "ToCurrency")]
    for code in codes:
        if code not in RATES:
            raise ValueError("unknown currency %r" % code)
    return RATES[codes[1]] / RATES[codes[0]]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            rate = conversion_rate(body)
            status, content = 200, ('<ConversionRateResponse xmlns="%s"><ConversionRateResult>%r'
                                    '</ConversionRateResult></ConversionRateResponse>' % (NS, rate))
        except (ValueError, ET.ParseError) as error:
            status, content = 500, ('<soap:Fault><faultcode>soap:Client</faultcode>'
                                    '<faultstring>%s</faultstring></soap:Fault>' % escape(str(error)))
        data = (ENVELOPE % content).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8731)
    port = parser.parse_args().port
    print("currency stand-in listening on http://127.0.0.1:%d/" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
