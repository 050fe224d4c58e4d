# Stand-in for the weblog-notify SOAP web service (BlogNotify.asmx on services.weblog-notify.example,
# its Ping operation), which can't be had here. Programs reach it as their HTTP proxy: run them with
# http_proxy=http://127.0.0.1:PORT (keeping no_proxy=127.0.0.1,localhost) and their SOAP calls to the
# service's host arrive here. Ping records the pinged URL and name and answers with what it recorded;
# an empty URL or name, another host, path or operation get a SOAP fault.
#
# Usage: /usr/bin/python3 blognotify_service.py PORT
# PORT 0 takes a free port. The port is printed first, then one line per ping received.
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit
from xml.sax.saxutils import escape

HOST = 'services.weblog-notify.example'
NS = 'http://services.weblog-notify.example/'
SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
pings = {}


class Fault(Exception):
    pass


def ping(call):
    def arg(name):
        node = call.find('{%s}%s' % (NS, name))
        return '' if node is None or node.text is None else node.text.strip()
    url, name, single = arg('url'), arg('objectName'), arg('singleArticle') == 'true'
    if url == '' or name == '':
        raise Fault('Ping needs the URL and the name of what was updated.')
    pings[url] = pings.get(url, 0) + 1
    print('ping %s %s' % (url, name), flush=True)
    return 'Ping received for %s "%s" at %s (%d ping(s) for this URL).' % (
        'article' if single else 'weblog', name, url, pings[url])


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s'
            '</soap:Body></soap:Envelope>' % (SOAP, body)).encode('utf-8')


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        try:
            target = urlsplit(self.path)
            if target.hostname != HOST or not target.path.lower().endswith('/blognotify.asmx'):
                raise Fault('No such service: %s' % self.path)
            call = ET.fromstring(data).find('{%s}Body/{%s}Ping' % (SOAP, NS))
            if call is None:
                raise Fault('Unknown operation; this service answers Ping.')
            status, body = 200, envelope('<PingResponse xmlns="%s"><PingResult>%s</PingResult></PingResponse>'
                                         % (NS, escape(ping(call))))
        except (Fault, ET.ParseError) as e:
            status, body = 500, envelope('<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s'
                                         '</faultstring></soap:Fault>' % escape(str(e)))
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


server = HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
