#!/usr/bin/env python3
# Stand-in for SQL Server (not the real server): speaks just enough TDS for Mono's SqlClient,
# accepts any login and runs each SQL batch as is on a sqlite database file.
# Usage: python3 stubs/sqlserver.py PORT DBFILE [SCHEMA.sql]   (the schema runs when DBFILE is new)
import os, socketserver, sqlite3, struct, sys

def bvarchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')

def done(status, command, count):
    return struct.pack('<BHHQ', 0xFD, status, command, count)

def kind(values):
    values = [v for v in values if v is not None]
    if values and all(type(v) is int for v in values):
        return 'i'
    if values and all(type(v) in (int, float) for v in values):
        return 'f'
    return 's'

TYPE_INFO = {'i': b'\x26\x08', 'f': b'\x6d\x08', 's': b'\xe7\x40\x1f\x09\x04\xd0\x00\x34'}

def run(db, sql):
    try:
        cur = db.execute(sql)
        rows = cur.fetchall()
    except sqlite3.Error as e:
        msg = str(e)
        body = struct.pack('<iBBH', 50000, 1, 16, len(msg)) + msg.encode('utf-16-le') + bvarchar('stub') + bvarchar('') + struct.pack('<i', 1)
        return b'\xaa' + struct.pack('<H', len(body)) + body + done(0x02, 0, 0)
    if cur.description is None:
        return done(0x10, 0, cur.rowcount) if cur.rowcount >= 0 else done(0, 0, 0)
    kinds = [kind([r[i] for r in rows]) for i in range(len(cur.description))]
    out = b'\x81' + struct.pack('<H', len(kinds))
    for d, k in zip(cur.description, kinds):
        out += struct.pack('<IH', 0, 9) + TYPE_INFO[k] + bvarchar(d[0])
    for r in rows:
        out += b'\xd1'
        for v, k in zip(r, kinds):
            if v is None:
                out += b'\xff\xff' if k == 's' else b'\x00'
            elif k == 's':
                s = str(v).encode('utf-16-le')
                out += struct.pack('<H', len(s)) + s
            else:
                out += struct.pack('<Bq' if k == 'i' else '<Bd', 8, v)
    return out + done(0x10, 0xC1, len(rows))

class Handler(socketserver.BaseRequestHandler):
    def recv(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                raise EOFError
            buf += chunk
        return buf

    def message(self):
        data = b''
        while True:
            kind, status, length = struct.unpack('>BBH', self.recv(8)[:4])
            data += self.recv(length - 8)
            if status & 0x01:
                return kind, data

    def send(self, payload):
        for i in range(0, len(payload), 65527):
            part = payload[i:i + 65527]
            last = i + 65527 >= len(payload)
            self.request.sendall(struct.pack('>BBHHBB', 0x04, 1 if last else 0, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        db = sqlite3.connect(DB, isolation_level=None)
        try:
            while True:
                kind, data = self.message()
                if kind == 0x12:
                    self.send(bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 9, 0, 0, 0, 0, 0, 2]))
                elif kind == 0x10:
                    ack = b'\x01\x74\x00\x00\x04' + bvarchar('stub') + b'\x01\x00\x00\x00'
                    self.send(b'\xad' + struct.pack('<H', len(ack)) + ack + done(0, 0, 0))
                elif kind == 0x01:
                    self.send(run(db, data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le')))
        except EOFError:
            db.close()

if __name__ == '__main__':
    DB = sys.argv[2]
    if len(sys.argv) > 3 and not os.path.exists(DB):
        sqlite3.connect(DB).executescript(open(sys.argv[3]).read())
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
