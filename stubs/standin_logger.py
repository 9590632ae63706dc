#!/usr/bin/env python3
"""Stand-in for the logger itself (a WiFi temperature and humidity device on USB serial).

It holds the master end of a pseudo-terminal pair and links the other end into a folder under a name with
"WiFi-TH" in it, so that the WMI stand-in (stubs/Management.cs, folder from WIFI_SERIAL_DIR) lists it and the
programs open it. It answers the "#XX" commands of 002_WiFiTH and 004_FieldUpdate the way their reply handling
expects, keeps what it is told in <folder>/logger-state.json, and sends its UDP packets to 127.0.0.1.

    python3 stubs/standin_logger.py --dir /tmp/wifith-serial [--fw 2.10] [--model 0102] [--ct 1] [--fail WF]
"""
import argparse, json, os, pty, signal, sys, termios, tty, select, time

class Logger:
    def __init__(self, args):
        self.args = args
        self.state = {
            'mac': args.mac, 'hw': '1.2', 'fw': args.fw, 'model': args.model,
            'header': '', 'blocks': {}, 'erased': False, 'restarts': 0, 'commands': [], 'settings': {},
        }
        self.ct_left = args.ct
        self.path = os.path.join(args.dir, 'logger-state.json')
        self.save()

    def save(self):
        tmp = self.path + '.tmp'
        with open(tmp, 'w') as f:
            json.dump(self.state, f, indent=1)
        os.replace(tmp, self.path)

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
        if code == 'AK':
            return '#AK:1'
        if code == 'VR':
            return '#VR:1:HV%s,v%s,4M*2M,%s,8TB' % (self.state['hw'], self.state['fw'], self.state['model'])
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

def main():
    p = argparse.ArgumentParser()
    p.add_argument('--dir', default='/tmp/wifith-serial')
    p.add_argument('--name', default='usb-STMicroelectronics_WiFi-TH_Logger-if00')
    p.add_argument('--fw', default='2.01')
    p.add_argument('--model', default='0102')
    p.add_argument('--mac', default='00.1E.C0.11.22.33')
    p.add_argument('--ct', type=int, default=0, help='answer #CT to this many commands first')
    p.add_argument('--fail', action='append', help='answer this command (e.g. WF) with an error')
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
