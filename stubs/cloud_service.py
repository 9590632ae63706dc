#!/usr/bin/env python3
"""Stand-in for the Cloud web service (cloudservice.asmx) that 002_WiFiTH's CloudService client calls over SOAP.

It answers LogIn, AddSensorNew and RemoveSensor on 127.0.0.1 (port 8080; WiFiTH's config row names
http://127.0.0.1:8080) and keeps its accounts and the sensors registered with them in <dir>/cloud-state.json.

    python3 stubs/cloud_service.py [--port 8080] [--dir /tmp/wifith-cloud]

Known account: user@example.com / secret (user id 12, account id 34). As the web proxy the program is started with
(http_proxy=http://127.0.0.1:8080), it also answers GET for any outside page, which the Cloud set-up's online check opens.
"""
import argparse, json, os, re
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape

NS = 'http://tempuri.org/'

def args_of(body, method):
    inner = re.search(r'<%s[^>]*>(.*)</%s>' % (method, method), body, re.S)
    return dict(re.findall(r'<(\w+)>([^<]*)</\1>', inner.group(1) if inner else ''))

def table(columns, rows):
    """A DataTable as the framework writes it: its schema, then the rows as a diffgram."""
    cols = ''.join('<xs:element name="%s" type="xs:%s" minOccurs="0" />' % (n, t) for n, t in columns)
    schema = ('<xs:schema id="NewDataSet" xmlns="" xmlns:xs="http://www.w3.org/2001/XMLSchema" '
              'xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">'
              '<xs:element name="NewDataSet" msdata:IsDataSet="true" msdata:MainDataTable="Table" msdata:UseCurrentLocale="true">'
              '<xs:complexType><xs:choice minOccurs="0" maxOccurs="unbounded"><xs:element name="Table"><xs:complexType><xs:sequence>'
              + cols + '</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>')
    body = ''
    for i, row in enumerate(rows):
        body += '<Table diffgr:id="Table%d" msdata:rowOrder="%d">' % (i + 1, i)
        body += ''.join('<%s>%s</%s>' % (n, escape(str(v)), n) for (n, _), v in zip(columns, row))
        body += '</Table>'
    return (schema + '<diffgr:diffgram xmlns:msdata="urn:schemas-microsoft-com:xml-msdata" '
            'xmlns:diffgr="urn:schemas-microsoft-com:xml-diffgram-v1"><NewDataSet xmlns="">' + body + '</NewDataSet></diffgr:diffgram>')

class Service:
    def __init__(self, path):
        self.path = path
        self.state = {'accounts': [{'email': 'user@example.com', 'password': 'secret', 'userid': 12, 'accountid': 34,
                                    'accountname': 'Example Account', 'username': 'Example User', 'accounttype': 1}],
                      'sensors': {}, 'nextid': 100}
        if os.path.exists(path):
            self.state = json.load(open(path))

    def save(self):
        json.dump(self.state, open(self.path, 'w'), indent=1)

    def LogIn(self, a):
        cols = [('userid', 'int'), ('accountid', 'int'), ('accountname', 'string'), ('username', 'string'), ('accounttypeid', 'int')]
        for acc in self.state['accounts']:
            if acc['email'] == a.get('email') and acc['password'] == a.get('password'):
                return table(cols, [[acc['userid'], acc['accountid'], acc['accountname'], acc['username'], acc['accounttype']]])
        return table(cols, [[0, 0, '', '', 0]])

    def AddSensorNew(self, a):
        if not any(acc['accountid'] == int(a.get('accountId', 0)) for acc in self.state['accounts']):
            return '-7'
        if not a.get('macAddress'):
            return '-4'
        sid = self.state['nextid']
        self.state['nextid'] += 1
        self.state['sensors'][str(sid)] = a
        self.save()
        return str(sid)

    def RemoveSensor(self, a):
        self.state['sensors'].pop(a.get('sensorId', ''), None)
        self.save()
        return ''

class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # Run as the PC's web proxy (http_proxy), it answers the pages of outside web sites as they would, so that
        # the program's check that the PC is online passes on a machine without the internet.
        page = b'<html><body>online</body></html>'
        self.send_response(200)
        self.send_header('Content-Type', 'text/html')
        self.send_header('Content-Length', str(len(page)))
        self.end_headers()
        self.wfile.write(page)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        method = self.headers.get('SOAPAction', '').strip('"').rsplit('/', 1)[-1]
        if method not in ('LogIn', 'AddSensorNew', 'RemoveSensor'):
            self.send_error(500)
            return
        result = getattr(self.server.service, method)(args_of(body, method))
        inner = '<%sResult>%s</%sResult>' % (method, result, method) if method != 'RemoveSensor' else ''
        xml = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" '
               'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>'
               '<%sResponse xmlns="%s">%s</%sResponse></soap:Body></soap:Envelope>' % (method, NS, inner, method)).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(xml)))
        self.end_headers()
        self.wfile.write(xml)

    def log_message(self, *a):
        pass

def main():
    p = argparse.ArgumentParser()
    p.add_argument('--port', type=int, default=8080)
    p.add_argument('--dir', default='/tmp/wifith-cloud')
    args = p.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    server = HTTPServer(('127.0.0.1', args.port), Handler)
    server.service = Service(os.path.join(args.dir, 'cloud-state.json'))
    print('http://127.0.0.1:%d' % args.port, flush=True)
    server.serve_forever()

if __name__ == '__main__':
    main()
