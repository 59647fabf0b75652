#!/usr/bin/env python3
# Stand-in for Facebook's old REST service (https://api.facebook.com/bestserver.php) and its login
# page (https://www.facebook.com/login.php), as the Facebook share plug-in (012) calls them. It runs
# as the program's web proxy on 127.0.0.1 (http_proxy=http://127.0.0.1:PORT), so the plug-in keeps
# its Facebook URLs: it answers CONNECT and serves the tunnel with TLS, with a certificate for both
# hosts that it makes at its first start (DATA/cert.pem, DATA/key.pem). It checks each call's sig
# (MD5 of the sorted key=value pairs and the secret, as Fb_API.RequestBuilder makes it), grants
# every sign-in itself, and keeps the albums and photos in a folder: DATA/<aid>/name.txt,
# DATA/<aid>/<pid>.jpg, <pid>.caption.txt, <pid>.tags.txt.
import argparse, hashlib, html, itertools, os, ssl, subprocess, tempfile, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

NS = 'http://api.facebook.com/1.0/'
UID = '1000'
lock = threading.Lock()
tokens = set()
sessions = {}  # session_key -> session secret
ids = itertools.count(int(time.time() * 1000))


def xml(root, body):
    return '<?xml version="1.0" encoding="UTF-8"?><%s xmlns="%s">%s</%s>' % (root, NS, body, root)


def fields(values):
    return ''.join('<%s>%s</%s>' % (k, html.escape(str(v)), k) for k, v in values)


class Refused(Exception):
    pass


def album_path(aid):
    path = os.path.join(args.data, os.path.basename(aid))
    if not aid or not os.path.isdir(path):
        raise Refused(120, 'Invalid album id')
    return path


def new_id():
    return str(next(ids))


def album_fields(aid):
    path = album_path(aid)
    with open(os.path.join(path, 'name.txt'), encoding='utf-8') as f:
        name = f.read()
    size = len([n for n in os.listdir(path) if n.endswith('.jpg')])
    created = str(int(os.path.getctime(path)))
    return [('aid', aid), ('cover_pid', '0'), ('owner', UID), ('name', name), ('created', created),
            ('modified', created), ('description', ''), ('location', ''),
            ('link', 'http://www.facebook.com/album.php?aid=' + aid), ('size', size)]


def create_album(name):
    aid = new_id()
    os.makedirs(os.path.join(args.data, aid))
    with open(os.path.join(args.data, aid, 'name.txt'), 'w', encoding='utf-8') as f:
        f.write(name)
    return aid


def call(method, p, photo):
    if method == 'facebook.auth.createToken':
        token = uuid.uuid4().hex
        tokens.add(token)
        return xml('auth_createToken_response', token)
    if method == 'facebook.auth.getSession':
        if p.get('auth_token') not in tokens:
            raise Refused(100, 'Invalid parameter')
        tokens.discard(p['auth_token'])
        key, secret = uuid.uuid4().hex, uuid.uuid4().hex
        sessions[key] = secret
        return xml('auth_getSession_response', fields([('session_key', key), ('uid', UID), ('expires', '0'), ('secret', secret)]))
    if method == 'facebook.photos.getAlbums':
        albums = ''.join('<album>%s</album>' % fields(album_fields(aid)) for aid in sorted(os.listdir(args.data)) if os.path.isdir(os.path.join(args.data, aid)))
        return '<?xml version="1.0" encoding="UTF-8"?><photos_getAlbums_response xmlns="%s" list="true">%s</photos_getAlbums_response>' % (NS, albums)
    if method == 'facebook.photos.createAlbum':
        return xml('photos_createAlbum_response', fields(album_fields(create_album(p['name']))))
    if method == 'facebook.photos.upload':
        if photo is None:
            raise Refused(324, 'Missing or invalid image file')
        aid = p.get('aid', '')
        path = album_path(aid)
        if len([n for n in os.listdir(path) if n.endswith('.jpg')]) >= 60:
            raise Refused(321, 'Album is full')
        pid = new_id()
        with open(os.path.join(path, pid + '.jpg'), 'wb') as f:
            f.write(photo)
        with open(os.path.join(path, pid + '.caption.txt'), 'w', encoding='utf-8') as f:
            f.write(p.get('caption', ''))
        link = 'http://www.facebook.com/photo.php?pid=' + pid
        return xml('photos_upload_response', fields([('pid', pid), ('aid', aid), ('owner', UID), ('src', link), ('src_big', link),
                                                     ('src_small', link), ('link', link), ('caption', p.get('caption', '')), ('created', str(int(time.time())))]))
    if method == 'facebook.photos.addTag':
        path = next((os.path.join(args.data, a) for a in os.listdir(args.data) if os.path.exists(os.path.join(args.data, a, p.get('pid', '') + '.jpg'))), None)
        if not p.get('pid') or not path:
            raise Refused(100, 'Invalid parameter')
        with open(os.path.join(path, p['pid'] + '.tags.txt'), 'a', encoding='utf-8') as f:
            f.write(p.get('tag_text', '') + '\n')
        return xml('photos_addTag_response', '1')
    raise Refused(3, 'Unknown method')


def parse_multipart(body, content_type):
    boundary = content_type.split('boundary=', 1)[1].strip().encode()
    params, photo = {}, None
    for part in body.split(b'--' + boundary)[1:]:
        head, sep, data = part.partition(b'\r\n\r\n')
        if not sep:
            continue
        data = data[:-2] if data.endswith(b'\r\n') else data
        head = head.decode('utf-8')
        if 'filename="' in head:
            photo = data
        elif ' name="' in head:
            params[head.split(' name="', 1)[1].split('"', 1)[0]] = data.decode('utf-8')
    return params, photo


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self, status, content_type, text):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.send_header('Connection', 'close')
        self.end_headers()
        self.wfile.write(data)
        self.close_connection = True

    def target(self):
        url = urlsplit(self.path)
        return (url.hostname or self.headers.get('Host', '').split(':')[0]), url

    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        Handler(tls.wrap_socket(self.connection, server_side=True), self.client_address, self.server)
        self.close_connection = True

    def do_GET(self):
        host, url = self.target()
        if host == 'www.facebook.com' and url.path == '/login.php':
            return self.answer(200, 'text/html; charset=utf-8',
                               '<html><body><h2>Facebook (stand-in)</h2><p>You are signed in. Press OK to go on.</p></body></html>')
        self.answer(404, 'text/plain', 'The Facebook stand-in answers only Facebook addresses')

    def do_POST(self):
        host, url = self.target()
        body = self.rfile.read(int(self.headers.get('Content-Length', '0')))
        if host != 'api.facebook.com' or url.path not in ('/bestserver.php', '/restserver.php'):
            return self.answer(404, 'text/plain', 'The Facebook stand-in answers only Facebook addresses')
        content_type = self.headers.get('Content-Type', '')
        if content_type.startswith('multipart/form-data'):
            params, photo = parse_multipart(body, content_type)
        else:
            params, photo = dict(parse_qsl(body.decode('utf-8'), keep_blank_values=True)), None
        with lock:
            try:
                if params.get('api_key') != args.api_key:
                    raise Refused(101, 'Invalid API key')
                secret = sessions.get(params['session_key']) if 'session_key' in params else args.secret
                if secret is None:
                    raise Refused(102, 'Session key invalid or no longer valid')
                signed = ''.join('%s=%s' % (k, params[k]) for k in sorted(params) if k != 'sig') + secret
                if hashlib.md5(signed.encode('utf-8')).hexdigest() != params.get('sig'):
                    raise Refused(104, 'Incorrect signature')
                text = call(params.get('method', ''), params, photo)
            except Refused as refused:
                text = xml('error_response', fields([('error_code', refused.args[0]), ('error_msg', refused.args[1])]))
        self.log_message('%s -> %s', params.get('method'), text[:200])
        self.answer(200, 'text/xml; charset=utf-8', text)


parser = argparse.ArgumentParser(description='Facebook stand-in; set http_proxy=http://127.0.0.1:PORT for the program.')
parser.add_argument('--port', type=int, default=8086)
parser.add_argument('--api-key', default='YOUR_API_KEY')
parser.add_argument('--secret', default='YOUR_APP_SECRET')
parser.add_argument('--data', default=os.path.join(tempfile.gettempdir(), 'facebook-stand-in'))
args = parser.parse_args()
os.makedirs(args.data, exist_ok=True)
cert, key = os.path.join(args.data, 'cert.pem'), os.path.join(args.data, 'key.pem')
if not os.path.exists(cert):
    subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650', '-keyout', key, '-out', cert,
                    '-subj', '/CN=api.facebook.com', '-addext', 'subjectAltName=DNS:api.facebook.com,DNS:www.facebook.com'],
                   check=True, stderr=subprocess.DEVNULL)
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.load_cert_chain(cert, key)
ThreadingHTTPServer(('127.0.0.1', args.port), Handler).serve_forever()
