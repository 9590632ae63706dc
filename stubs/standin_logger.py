#!/usr/bin/env python3
"""Stand-in for the logger itself (a WiFi temperature and humidity device on USB serial).

It holds the master end of a pseudo-terminal pair and links the other end into a folder under a name with
"WiFi-TH" in it, so that the WMI stand-in (stubs/Management.cs, folder from WIFI_SERIAL_DIR) lists it and the
programs open it. It answers the "#XX" commands of 002_WiFiTH and 004_FieldUpdate the way their reply handling
expects, keeps what it is told in <folder>/logger-state.json, and sends its UDP packets to 127.0.0.1.

    python3 stubs/standin_logger.py --dir /tmp/wifith-serial [--fw 2.10] [--model 0102] [--ct 1] [--fail WF]
        [--send [--interval SECONDS] [--port 8010]]

With --send it sends its readings as the program's UDP listener parses them (a type-1 data message: product id,
MAC, status, name, sample period, RSSI, sample start, time of the first sample, the samples), or over TCP once #DS
named a data server; it applies the settings reply (message4) and starts a new session with them.
"""
import argparse, json, os, pty, random, signal, socket, struct, sys, termios, tty, select, threading, time

class Logger:
    def __init__(self, args):
        self.args = args
        self.state = {
            'mac': args.mac, 'hw': '1.2', 'fw': args.fw, 'model': args.model,
            'header': '', 'blocks': {}, 'erased': False, 'restarts': 0, 'commands': [], 'settings': {},
        }
        self.ct_left = args.ct
        self.path = os.path.join(args.dir, 'logger-state.json')
        try:
            # A logger keeps what its commands stored through a restart.
            with open(self.path) as f:
                kept = json.load(f)
            if kept.get('mac') == args.mac:
                self.state['settings'] = kept.get('settings', {})
        except (OSError, ValueError):
            pass
        self.save()

    def save(self):
        tmp = self.path + '.tmp'
        with open(tmp, 'w') as f:
            json.dump(self.state, f, indent=1)
        os.replace(tmp, self.path)

    def mac(self):
        """The MAC address as the six bytes the messages carry."""
        return bytes(int(x, 16) for x in self.state['mac'].replace(':', '.').split('.'))

    def is_alert(self):
        """An alert module (model code 3001) rather than a logger."""
        return self.state['model'].endswith('3001')

    def address(self):
        """The logger's address on the PC's network: the first global IPv4 network of this machine, host .200."""
        if self.args.ip:
            return self.args.ip
        try:
            out = os.popen('ip -4 -o addr show scope global').read().split()
            ip = out[out.index('inet') + 1].split('/')[0]
            return '.'.join(ip.split('.')[:3] + ['200'])
        except (ValueError, IndexError):
            return '127.0.0.1'

    def test_packet(self):
        st = self.state
        model = bytes.fromhex(st['model'][-4:])
        now = int(time.time() - time.timezone)
        p = b'CT' + model + self.mac() + bytes([1, 0]) + struct.pack('<I', (1 << 1) | (10 << 3) | (1 << 13))
        p += b'Logger'.ljust(12, b'\0') + struct.pack('<H', 60) + bytes([200, 0]) + struct.pack('<I', 0) + struct.pack('<i', now)
        p += struct.pack('<H', 1) + b'\0\0' + struct.pack('<hBB', 215, 45, 0)
        try:
            with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as u:
                u.sendto(p, ('127.0.0.1', self.args.port))
        except OSError:
            pass

    def body(self):
        """The flashed image after the header, in address order, as hex."""
        return ''.join(self.state['blocks'][k] for k in sorted(self.state['blocks'], key=lambda a: int(a, 16)))

    def answer(self, line):
        cmd, _, arg = line.partition('=')
        code = cmd[1:3]
        self.state['commands'].append(line[:80])
        if self.ct_left > 0:
            # The device wants an acknowledge before it takes the command.
            self.ct_left -= 1
            return '#CT'
        if code in (self.args.fail or []):
            return '#%s:2' % code
        if code in (self.args.mute or []):
            return None
        if code == 'AK':
            return '#AK:1'
        if code == 'VR':
            # Hardware, firmware, radio firmware and memory, model code, memory size.
            return '#VR:1:HV%s,FV%s,2.3.12*4M,%s,8TB' % (self.state['hw'], self.state['fw'], self.state['model'])
        if code == 'SR':
            # The WiFi networks in range, one "n,ssid,dBm,security,channel" line each, then the answer.
            return '\r\n'.join(['1,HomeNet,-48,WPA2,6', '2,Office,-67,WPA,11', '3,Cafe,-81,OPEN,1', '4,Campus,-72,WPA2-ENT,36', '#SR:1'])
        if code in ('S1', 'S2', 'S3', 'S4'):
            self.state['settings']['password'] = arg.split(',')[-1] if code != 'S4' else arg.split(',')[3]
            self.state['settings'][code] = arg
            return '#%s:1' % code
        if code == 'AN':
            # Joined the network only with the right password (an open network needs none).
            given = self.state['settings'].get('password')
            if given is not None and given != self.args.wifi_password:
                return '#AN:2'
            return '#AN:1:' + self.address()
        if code == 'SG':
            # An alert module's settings: name, sound, volume, visual alert, snooze, mute.
            sc = self.state['settings'].get('SC') or ('Alert,1,5,1,0,0' if self.is_alert() else 'Logger,60,1,30,0,80,20,0,0,0,0,1,0,0')
            return '#SG:1:' + sc
        if code == 'AG':
            return '#AG:1:%s,0,0,0,%s,%s' % (arg or '1', self.state['settings'].get('delay', '0'), self.state['settings'].get('delay', '0'))
        if code == 'GM':
            return '#GM:1:' + self.state['settings'].get('SM', '0')
        if code == 'GT':
            return '#GT:1:A,B'
        if code == 'TC':
            # The connection test: a data message to the listener, which knows the MAC from the set-up.
            self.test_packet()
            return '#TC:1'
        if code == 'TT':
            return '#TT:1:10,0'
        if code == 'GP':
            return '#GP:1:500,20,NTC'
        if code == 'AS':
            self.state['settings']['delay'] = (arg.split(',') + [''] * 5)[4] or '0'
        if code == 'TA':
            self.state['settings']['TA'] = arg
            return '#TA:1'
        if code == 'MR':
            return '#MR:1:' + self.state['mac']
        if code == 'EF':
            self.state['erased'] = True
            self.state['header'] = ''
            self.state['blocks'] = {}
            return '#EF:1'
        if code == 'WF':
            addr, length, data = arg.split(',')
            if int(addr, 16) == 0:
                self.state['header'] = data
            else:
                self.state['blocks'][addr] = data
            return '#WF:1'
        if code == 'CE':
            # Restarts: from now on it runs the flashed image and reports its version.
            self.state['restarts'] += 1
            header = bytes.fromhex(self.state['header'] or '')
            version = header.replace(b'\xff', b'\x00').split(b'\x00')[0].decode('ascii', 'replace')
            if version:
                self.state['fw'] = version
            return '#CE:1'
        # Any other setting is kept as it was given.
        self.state['settings'][code] = arg
        return '#%s:1' % code

class Sender(threading.Thread):
    """Sends the readings taken since the last message, every interval, and obeys the answers."""

    def __init__(self, logger, args):
        threading.Thread.__init__(self, daemon=True)
        self.logger, self.args = logger, args
        self.start_no, self.msg_no, self.in_sync = 0, 0, False
        self.temp, self.hum = 21.5, 45.0
        self.alarms = 0

    def settings(self):
        sc = self.logger.state['settings'].get('SC', '').split(',')
        name = sc[0] if sc and sc[0] else 'Logger'
        period = int(sc[1]) if len(sc) > 1 and sc[1].isdigit() else 60
        return name, period

    def alert_packet(self):
        """An alert module's message in the new protocol (type 10): a header, then its data blocks, here the MAC."""
        p = b'CT' + bytes([48, 1]) + bytes(6) + bytes([10, self.msg_no & 0xff]) + struct.pack('<I', 0)
        return p + bytes([1]) + struct.pack('<h', -32762) + bytes([6]) + self.logger.mac()

    def check_alarms(self, samples):
        """Status bits 7-10 (temperature high, temperature low, humidity high, humidity low): set when a reading
        crosses a limit of #SC whose alarm is on, kept until the alarm is reset."""
        sc = self.logger.state['settings'].get('SC', '').split(',') + [''] * 14
        for t, h in samples:
            for bit, value, sign in ((7, t, 1), (8, t, -1), (9, h, 1), (10, h, -1)):
                if sc[bit] == '1' and sign * value > sign * float(sc[bit - 4]):
                    self.alarms |= 1 << bit

    def packet(self, samples):
        st = self.logger.state
        name, period = self.settings()
        model = bytes.fromhex(st['model'][-4:])
        self.check_alarms(samples)
        status = (1 << 1) | (10 << 3) | (1 << 13) | ((1 << 18) if self.in_sync else 0) | self.alarms
        now = int(time.time() - time.timezone)
        p = b'CT' + model + self.logger.mac() + bytes([1, self.msg_no & 0xff]) + struct.pack('<I', status)
        p += name.encode('ascii', 'replace')[:12].ljust(12, b'\0') + struct.pack('<H', period) + bytes([200, 0])
        p += struct.pack('<I', self.start_no) + struct.pack('<i', now - period * (len(samples) - 1)) + struct.pack('<H', len(samples)) + b'\0\0'
        for t, h in samples:
            p += struct.pack('<hBB', int(round(t * 10)), int(round(h)), 0)
        return p

    def answer(self, reply):
        st = self.logger.state
        if len(reply) > 10 and reply[10] == 10:
            # The new protocol's reply: the name block (0x8008) and the alert block (0x8019: six unused bytes, then
            # sound, volume, visual alert, two unused, mute) carry the settings changed on the PC.
            got = {}
            at = reply.find(bytes([8, 128, 11]))
            if at >= 0:
                got['name'] = reply[at + 3:reply.index(0, at + 3)].decode('ascii', 'replace')
            at = reply.find(bytes([25, 128, 12, 13, 0]))
            if at >= 0:
                got.update({'alerttone': reply[at + 11], 'alertvol': reply[at + 12], 'visualalert': reply[at + 13],
                            'alertmute': struct.unpack('<H', reply[at + 16:at + 18])[0]})
            st['acks'] = st.get('acks', 0) + 1
            if got:
                st['received'] = got
        elif len(reply) >= 46:
            # The settings reply: name, sample period, transmit rate, alarm levels. A new session starts with them.
            name = reply[24:36].split(b'\0')[0].decode('ascii', 'replace')
            period, tx = struct.unpack('<HH', reply[36:40])
            hi, lo = struct.unpack('<hh', reply[40:44])
            sc = st['settings'].get('SC', '').split(',')
            sc += [''] * (14 - len(sc))
            sc[0], sc[1], sc[2] = name, str(period), str(tx)
            st['settings']['SC'] = ','.join(sc)
            st['received'] = {'name': name, 'sampleperiod': period, 'txrate': tx, 'temphigh': hi / 10.0, 'templow': lo / 10.0,
                              'humidhigh': reply[44], 'humidlow': reply[45]}
            self.start_no = 0
            # The next message reports the new settings as taken (status bit 18).
            self.in_sync = True
        elif len(reply) >= 24:
            st['acks'] = st.get('acks', 0) + 1
            # Status bit 20 of the acknowledge: the user reset the alarm.
            if (struct.unpack('<I', reply[12:16])[0] >> 20) & 1:
                st['alarmresets'] = st.get('alarmresets', 0) + 1
                self.alarms = 0
        self.logger.save()

    def run(self):
        while True:
            samples = []
            for _ in range(2):
                self.temp += random.uniform(-0.3, 0.3)
                self.hum = min(99, max(1, self.hum + random.uniform(-1, 1)))
                samples.append((self.temp, self.hum))
            pkt = self.alert_packet() if self.logger.is_alert() else self.packet(samples)
            ds = self.logger.state['settings'].get('DS', '')
            try:
                if ds:
                    host, port = ds.split(',')[0].strip(), int(ds.split(',')[1])
                    with socket.create_connection((host, port), timeout=10) as c:
                        c.sendall(pkt)
                        reply = c.recv(2000)
                else:
                    with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as u:
                        u.settimeout(10)
                        u.sendto(pkt, ('127.0.0.1', self.args.port))
                        reply, _ = u.recvfrom(2000)
                self.start_no += len(samples)
                self.msg_no += 1
                self.in_sync = False
                self.answer(reply)
            except OSError:
                pass
            time.sleep(self.args.interval)


def main():
    p = argparse.ArgumentParser()
    p.add_argument('--dir', default='/tmp/wifith-serial')
    p.add_argument('--name', default='usb-STMicroelectronics_WiFi-TH_Logger-if00')
    p.add_argument('--fw', default='3.10')
    p.add_argument('--model', default='0102')
    p.add_argument('--mac', default='00.1E.C0.11.22.33')
    p.add_argument('--ct', type=int, default=0, help='answer #CT to this many commands first')
    p.add_argument('--fail', action='append', help='answer this command (e.g. WF) with an error')
    p.add_argument('--wifi-password', default='secret', help='the password of the stand-in WiFi networks')
    p.add_argument('--ip', help='the address the logger reports on the WiFi network')
    p.add_argument('--mute', action='append', help='give no answer to this command (e.g. MR)')
    p.add_argument('--send', action='store_true', help='send readings to the listener')
    p.add_argument('--interval', type=float, default=60, help='seconds between messages')
    p.add_argument('--port', type=int, default=8010, help='the UDP listener port')
    args = p.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    master, slave = pty.openpty()
    tty.setraw(slave)
    attrs = termios.tcgetattr(slave)
    attrs[3] &= ~termios.ECHO
    termios.tcsetattr(slave, termios.TCSANOW, attrs)
    link = os.path.join(args.dir, args.name)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    logger = Logger(args)
    if args.send:
        Sender(logger, args).start()
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    print(link, flush=True)
    buf = b''
    try:
        while True:
            r, _, _ = select.select([master], [], [], 0.5)
            if not r:
                continue
            buf += os.read(master, 4096)
            while b'\n' in buf or b'\r' in buf:
                i = min(x for x in (buf.find(b'\n'), buf.find(b'\r')) if x >= 0)
                line, buf = buf[:i].decode('ascii', 'replace').strip(), buf[i + 1:]
                if not line.startswith('#'):
                    continue
                reply = logger.answer(line)
                logger.save()
                if reply:
                    os.write(master, (reply + '\r\n').encode('ascii'))
    finally:
        if os.path.lexists(link):
            os.remove(link)

if __name__ == '__main__':
    main()
