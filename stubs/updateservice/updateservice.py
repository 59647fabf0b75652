#!/usr/bin/env python3
# Stand-in for the update service (https://update.photoupdates.example/Updateservice.asmx, SOAP
# 1.1, operation ChaeckForUpdates), as 005's VersionChecker calls it through
# UpdateCheckServiceProxy.UpdateService. It runs as the program's web proxy on 127.0.0.1
# (http_proxy=http://127.0.0.1:PORT), so the program keeps the service's URL: it ends the https
# tunnel itself, with a self-signed certificate for the service's host that it makes with openssl
# at its first start (--cert; the key beside it) and that the program must trust. It answers from a
# version list, read again at each call: one line per release, "PRODUCTID VERSION DOWNLOADURL",
# with "beta" at the end for a beta. A product whose highest listed version is above the one the
# program sends gets UpdateAvailable true with that release; otherwise false.
import argparse, html, os, ssl, subprocess
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
NS = 'http://photoupdates.example/updates/'


def version_key(version):
    return [int(part) if part.isdigit() else 0 for part in version.split('.')]


def releases():
    with open(args.versions) as f:
        for line in f:
            parts = line.split()
            if len(parts) >= 3:
                yield parts[0], parts[1], parts[2], parts[3:] == ['beta']


def update_info(product, version):
    found = [r for r in releases() if r[0] == product]
    newest = max(found, key=lambda r: version_key(r[1]), default=None)
    if newest is None or version_key(newest[1]) <= version_key(version):
        values = [('UpdateAvailable', 'false'), ('VersionIsBeta', 'false')]
    else:
        values = [('UpdateAvailable', 'true'), ('VersionIsBeta', 'true' if newest[3] else 'false'),
                  ('NewVersion', newest[1]), ('DownloadUrl', newest[2])]
    return '<UpdateInfo>%s</UpdateInfo>' % ''.join('<%s>%s</%s>' % (k, html.escape(v), k) for k, v in values)


class Handler(BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        Handler(tls.wrap_socket(self.connection, server_side=True), self.client_address, self.server)
        self.close_connection = True

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        if not urlsplit(self.path).path.lower().endswith('/updateservice.asmx'):
            return self.send_error(404)
        try:
            request = ET.fromstring(body).find('{%s}Body/{%s}ChaeckForUpdates' % (SOAP, NS))
            infos = [update_info(p.findtext('{%s}ProductId' % NS, ''), p.findtext('{%s}Version' % NS, ''))
                     for p in request.find('{%s}productsVersionInfo' % NS)]
        except (ET.ParseError, AttributeError, TypeError) as e:
            return self.reply(500, '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>' % html.escape(str(e)))
        self.reply(200, '<ChaeckForUpdatesResponse xmlns="%s"><ChaeckForUpdatesResult>%s</ChaeckForUpdatesResult></ChaeckForUpdatesResponse>' % (NS, ''.join(infos)))

    def reply(self, status, body):
        data = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP, body)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


parser = argparse.ArgumentParser(description='Update service stand-in; set http_proxy=http://127.0.0.1:PORT for the program.')
parser.add_argument('--port', type=int, default=8087)
parser.add_argument('--versions', required=True, help='file of releases: PRODUCTID VERSION DOWNLOADURL [beta]')
parser.add_argument('--cert', default='/tmp/updateservice-cert.pem', help='the TLS certificate (PEM), made if missing; its key is FILE.key')
args = parser.parse_args()
if not os.path.exists(args.cert):
    subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650', '-subj', '/CN=update.photoupdates.example',
                    '-addext', 'subjectAltName=DNS:update.photoupdates.example', '-keyout', args.cert + '.key', '-out', args.cert],
                   check=True, capture_output=True)
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.load_cert_chain(args.cert, args.cert + '.key')
ThreadingHTTPServer(('127.0.0.1', args.port), Handler).serve_forever()
