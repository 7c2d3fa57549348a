#!/usr/bin/env python3
"""Stand-in drive: a servo or an inverter answering Modbus RTU on a virtual serial line.

No device exists here, so this plays one: it opens a pseudo-terminal, links its far end under the
given name (e.g. /dev/ttyUSB0, which the program's port list shows) and answers the program's frames
from a register memory seeded with the default values of the model's parameter workbook (the same
file that ships with the program). It answers only its own station, at once, and only when the
program's line runs at the drive's baud rate (read from the line's settings), as a real drive would.
A factory restore is not answered: the drive restores its defaults and reboots (silent for a while).

    drive.py servo|inverter WORKBOOK [--link /dev/ttyUSB0] [--station 1] [--baud 115200]

Oscilloscope: a servo enters scope mode on the write to P7-16 | 0x8000 and then takes raw command bytes
(0xFD-0xFF period, one byte per channel, 0xF0-0xF2 channel count, 0xFA / 0xFC trigger); after the capture
time it streams 3200 four-byte big-endian sample slots shared by the channels in turn; 0xF4 or the write
to 0x8750 ends scope mode. An inverter captures while F10.57 is 0: 1000 samples a channel of the registers
named in 0x7604.. at the period 0x7601 (ms), sets 0x760E to 1, and streams them (each channel in turn,
two bytes big-endian) on 6B 00 00 AA 55. Each sample is the register's value at that moment.

Standard input, as the drive's own panel: "set 0x2108 12", "get 0x2108", "off" (power down: the line
stays, the drive is silent), "on" (power up), "quit".
"""
import argparse, os, select, sys, termios, threading, time, tty, zipfile
import xml.etree.ElementTree as ET

BAUDS = [4800, 9600, 19200, 38400, 57600, 115200]
REBOOT_SECONDS = 5
SERVO_SLOTS = 3200
SERVO_PERIODS = {0xFD: 0.125, 0xFE: 0.25, 0xFF: 0.5}
INVERTER_SAMPLES = 1000
MONITOR_BASE = 0x2000
SPEEDS = {getattr(termios, 'B%d' % b): b for b in BAUDS}
NS = '{http://schemas.openxmlformats.org/spreadsheetml/2006/main}'
RNS = '{http://schemas.openxmlformats.org/officeDocument/2006/relationships}'


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def with_crc(body):
    c = crc16(body)
    return bytes(body) + bytes([c & 0xFF, c >> 8])


def read_workbook(path):
    """The sheets of an .xlsx as lists of rows of text, in workbook order."""
    z = zipfile.ZipFile(path)
    shared = []
    if 'xl/sharedStrings.xml' in z.namelist():
        for si in ET.fromstring(z.read('xl/sharedStrings.xml')).iter(NS + 'si'):
            shared.append(''.join(t.text or '' for t in si.iter(NS + 't')))
    rels = {r.get('Id'): r.get('Target') for r in ET.fromstring(z.read('xl/_rels/workbook.xml.rels'))}
    sheets = []
    for s in ET.fromstring(z.read('xl/workbook.xml')).iter(NS + 'sheet'):
        target = rels[s.get(RNS + 'id')].lstrip('/')
        root = ET.fromstring(z.read(target if target.startswith('xl/') else 'xl/' + target))
        rows = []
        for row in root.iter(NS + 'row'):
            cells = {}
            for c in row.iter(NS + 'c'):
                ref = ''.join(ch for ch in c.get('r') if ch.isalpha())
                index = 0
                for ch in ref:
                    index = index * 26 + ord(ch) - 64
                if c.get('t') == 'inlineStr':
                    text = ''.join(t.text or '' for t in c.iter(NS + 't'))
                else:
                    v = c.find(NS + 'v')
                    text = '' if v is None else v.text or ''
                    if c.get('t') == 's':
                        text = shared[int(text)]
                    elif text.endswith('.0'):
                        text = text[:-2]
                cells[index - 1] = text
            rows.append([cells.get(i, '') for i in range(max(cells) + 1 if cells else 0)])
        sheets.append(rows)
    return sheets


class Parameter:
    def __init__(self, name, addr, wide, signed, dots, show, lo, hi, default):
        self.name, self.addr, self.wide, self.signed, self.dots = name, addr, wide, signed, dots
        self.show, self.lo, self.hi, self.default = show, lo, hi, default


def catalog(path, family):
    """The parameters of the model's workbook: name, address, width, limits and default."""
    col = dict(min=4, max=5, sign=6, default=7, dots=11, show=12, addr=17) if family == 'servo' else \
        dict(min=5, max=6, sign=7, default=8, dots=12, show=13, addr=19)
    params = []
    for sheet in read_workbook(path)[1:]:
        for row in sheet[1:]:
            if len(row) <= col['addr'] or not row[col['addr']]:
                continue
            show = row[col['show']]
            base = 16 if show == 'H' else 10

            def num(text):
                text = text.strip()
                return int(text, base) if text else 0
            sign = row[col['sign']]
            dots = int(row[col['dots']] or 0)
            params.append(Parameter(row[0], int(row[col['addr']], 16), not sign.endswith('16'), sign.startswith('I'),
                                    dots if 1 <= dots <= 4 else 0, show, num(row[col['min']]), num(row[col['max']]),
                                    num(row[col['default']])))
    return params


class Drive:
    def __init__(self, family, workbook, station, baud_index):
        self.family, self.station, self.baud_index = family, station, baud_index
        self.params = catalog(workbook, family)
        self.by_addr = {p.addr: p for p in self.params}
        self.lock = threading.Lock()
        self.restore()
        self.rebooting_until = 0
        self.powered = True
        self.scope_mode = False
        self.scope = {}
        self.capture = None
        self.write = None

    def restore(self):
        """Every register back to its default, as a factory restore does; then the drive reboots."""
        self.rebooting_until = time.time() + REBOOT_SECONDS
        regs = {}
        for p in self.params:
            value = p.default & 0xFFFFFFFF
            regs[p.addr] = value & 0xFFFF
            if p.wide:
                regs[p.addr + 1] = value >> 16
        if self.family == 'inverter':
            for a in [0x7000, 0x7200, 0x7201] + list(range(0x7400, 0x7406)) + list(range(0x7600, 0x760F)):
                regs.setdefault(a, 0)
        self.regs = regs

    @property
    def restore_write(self):
        return (0x3F09, 0xFFFF) if self.family == 'servo' else (0x0C0E, None)

    @property
    def baud_addr(self):
        return 0x0701 if self.family == 'servo' else 0x0A01

    def exception(self, fc, code):
        return with_crc([self.station, fc | 0x80, code])

    def is_restore(self, addr, value):
        a, v = self.restore_write
        return addr == a and (value == v if v is not None else value in (1, 2))

    def answer(self, frame):
        """The reply to one request frame (None: stay silent); the second value is a new baud index."""
        fc = frame[1]
        addr = frame[2] << 8 | frame[3]
        with self.lock:
            if fc == 0x08:
                return frame, None
            if fc == 0x03:
                count = frame[4] << 8 | frame[5]
                if any(a not in self.regs for a in range(addr, addr + count)):
                    return self.exception(fc, 0x02), None
                data = []
                for a in range(addr, addr + count):
                    data += [self.regs[a] >> 8, self.regs[a] & 0xFF]
                return with_crc([self.station, 0x03, 2 * count] + data), None
            if fc in (0x06, 0x41):
                value = frame[4] << 8 | frame[5]
                if addr not in self.regs:
                    return self.exception(fc, 0x02), None
                if self.is_restore(addr, value):
                    self.restore()
                    return None, None
                self.regs[addr] = value
                if fc == 0x41 and addr == 0x7000:
                    self.control(value)
                if self.family == 'inverter' and addr == 0x0A39:
                    self.inverter_scope(value == 0)
                return frame, (value if addr == self.baud_addr and value < len(BAUDS) else None)
            if fc == 0x10:
                count = frame[4] << 8 | frame[5]
                values = [frame[7 + 2 * i] << 8 | frame[8 + 2 * i] for i in range(count)]
                if addr & 0x8000:
                    # scope-mode switches: P7-16 | 0x8000 enters, 0x8750 leaves
                    self.scope_mode = self.family == 'servo' and addr != 0x8750 and values[0] == 1
                    self.scope = {'period': 1.0, 'channels': 1, 'selections': []}
                    return with_crc(list(frame[:6])), None
                if any(a not in self.regs for a in range(addr, addr + count)):
                    return self.exception(fc, 0x02), None
                if count == 1 and self.is_restore(addr, values[0]):
                    self.restore()
                    return None, None
                for i, v in enumerate(values):
                    self.regs[addr + i] = v
                return with_crc(list(frame[:6])), (values[0] if addr == self.baud_addr and values[0] < len(BAUDS) else None)
            if fc == 0x17:
                # write the parameter's address to 0x7400, read value, attribute, max, min, default
                target = frame[11] << 8 | frame[12]
                p = self.by_addr.get(target)
                if p is None:
                    return self.exception(fc, 0x02), None
                attr = (0x2000 if p.signed else 0) | (p.dots & 0x3)
                words = [self.regs.get(target, 0), attr, p.hi & 0xFFFF, p.lo & 0xFFFF, p.default & 0xFFFF]
                data = []
                for w in words:
                    data += [w >> 8, w & 0xFF]
                return with_crc([self.station, 0x17, 10] + data), None
            if fc == 0x6B:
                if self.regs.get(0x760E, 0) & 0xFF != 1 or not self.capture_data:
                    return self.exception(fc, 0x02), None
                data, self.capture_data = self.capture_data, None
                self.regs[0x760E] = 0
                if self.regs.get(0x7600) != 1 and self.regs.get(0x0A39) == 0:
                    self.inverter_scope(True)
                return data, None
            return self.exception(fc, 0x01), None

    capture_data = None

    def sample(self, addresses, count, period_ms):
        """count samples of each register, one every period_ms: the values as they are at that moment."""
        start = time.time()
        rows = []
        for i in range(count):
            while time.time() < start + i * period_ms / 1000.0:
                time.sleep(0.0002)
            with self.lock:
                rows.append([self.regs.get(a, 0) for a in addresses])
        return rows

    def inverter_scope(self, enable):
        """F10.57 = 0 starts a capture (on its own thread); 1 stops capturing."""
        self.scope_enabled = enable
        if not enable or (self.capture and self.capture.is_alive()):
            return
        n = max(1, min(6, self.regs.get(0x7602, 1)))
        sources = [self.regs.get(0x7604 + c, 0) for c in range(n)]
        period = max(1, self.regs.get(0x7601, 1))

        def run():
            rows = self.sample(sources, INVERTER_SAMPLES, period)
            data = bytearray()
            for c in range(n):
                for row in rows:
                    data += bytes([row[c] >> 8 & 0xFF, row[c] & 0xFF])
            with self.lock:
                if self.scope_enabled:
                    self.capture_data = bytes(data)
                    self.regs[0x760E] = 1
        self.capture = threading.Thread(target=run, daemon=True)
        self.capture.start()

    def servo_scope_byte(self, b):
        """One raw command byte in scope mode."""
        s = self.scope
        if b in SERVO_PERIODS:
            s['period'] = SERVO_PERIODS[b]
        elif b in (0xF0, 0xF1, 0xF2):
            s['channels'] = {0xF0: 1, 0xF1: 2, 0xF2: 4}[b]
        elif b == 0xF4:
            self.scope_mode = False
        elif b in (0xFA, 0xFC):
            n = s['channels']
            sel = [(v - 60 * k) & 0xFF for k, v in enumerate(s['selections'][-n:])] or [0]
            sel += [sel[-1]] * (n - len(sel))
            addresses = [MONITOR_BASE + v for v in sel]

            def run():
                rows = self.sample(addresses, SERVO_SLOTS // n, s['period'])
                data = bytearray()
                for row in rows:
                    for value in row:
                        p = self.by_addr.get(addresses[len(data) // 4 % n])
                        v = value - 0x10000 if p is not None and p.signed and value & 0x8000 else value
                        data += (v & 0xFFFFFFFF).to_bytes(4, 'big')
                self.write(bytes(data))
            threading.Thread(target=run, daemon=True).start()
        elif b < 0xF0:
            s['selections'].append(b)

    def control(self, command):
        """The control word (0x7000) sets the run state, the low byte of the status word 0x7200."""
        status = self.regs[0x7200]
        run = status & 0xFF
        if command in (1, 2, 3, 4):
            run = command
        elif command in (5, 6, 7, 11):
            run = 0
        elif command == 8:
            status &= 0x00FF
        self.regs[0x7200] = (status & 0xFF00) | run


def frame_length(buf):
    """Length of the request at the head of the buffer, or 0 while it is incomplete."""
    if len(buf) < 2:
        return 0
    fc = buf[1]
    if fc == 0x10:
        return 9 + buf[6] if len(buf) >= 7 else 0
    if fc == 0x17:
        return 15
    return 8


def serve(drive, link):
    master, slave = os.openpty()
    tty.setraw(slave)
    slave_name = os.ttyname(slave)
    try:
        os.remove(link)
    except FileNotFoundError:
        pass
    os.symlink(slave_name, link)
    def write_all(data):
        while data:
            data = data[os.write(master, data):]
    drive.write = write_all
    print('drive: %s on %s (%s), station %d, %d baud' % (drive.family, link, slave_name, drive.station,
                                                          BAUDS[drive.baud_index]), flush=True)
    buf = b''
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.5)
            if not ready:
                buf = b''
                continue
            buf += os.read(master, 4096)
            # the line's speed is set by the program on its end; at another speed nothing is understood
            speed = SPEEDS.get(termios.tcgetattr(master)[5])
            if speed != BAUDS[drive.baud_index] or time.time() < drive.rebooting_until or not drive.powered:
                buf = b''
                continue
            while buf and drive.scope_mode:
                # a Modbus write (to 0x8750) still ends scope mode; anything else is a raw command byte
                if len(buf) >= 11 and buf[0] == drive.station and buf[1] == 0x10 and crc16(buf[:9]) == (buf[9] | buf[10] << 8):
                    break
                if buf[0] == drive.station and len(buf) < 11 and buf[1:2] in (b'', b'\x10'):
                    break
                drive.servo_scope_byte(buf[0])
                buf = buf[1:]
            while buf:
                if buf[0] != drive.station:
                    buf = buf[1:]
                    continue
                n = frame_length(buf)
                if n == 0 or len(buf) < n:
                    break
                frame, buf = buf[:n], buf[n:]
                if crc16(frame[:-2]) != (frame[-2] | frame[-1] << 8):
                    buf = b''
                    break
                reply, new_baud = drive.answer(frame)
                if reply is not None:
                    write_all(reply)
                if new_baud is not None:
                    time.sleep(0.01)
                    drive.baud_index = new_baud
                    print('drive: baud rate now %d' % BAUDS[new_baud], flush=True)
    finally:
        if os.path.islink(link) and os.readlink(link) == slave_name:
            os.remove(link)


def panel(drive):
    for line in sys.stdin:
        words = line.split()
        try:
            if words[:1] == ['set'] and len(words) == 3:
                with drive.lock:
                    drive.regs[int(words[1], 0)] = int(words[2], 0) & 0xFFFF
                print('ok', flush=True)
            elif words[:1] == ['get'] and len(words) == 2:
                print(drive.regs.get(int(words[1], 0)), flush=True)
            elif words[:1] in (['off'], ['on']):
                drive.powered = words[0] == 'on'
                print('ok', flush=True)
            elif words[:1] == ['quit']:
                os._exit(0)
        except ValueError:
            print('? set ADDR VALUE | get ADDR | off | on | quit', flush=True)


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument('family', choices=['servo', 'inverter'])
    ap.add_argument('workbook')
    ap.add_argument('--link', default='/dev/ttyUSB0')
    ap.add_argument('--station', type=int, default=1)
    ap.add_argument('--baud', type=int, help='default: the workbook default of P7-01 / F10.01')
    a = ap.parse_args()
    drive = Drive(a.family, a.workbook, a.station, 0)
    drive.baud_index = BAUDS.index(a.baud) if a.baud else drive.regs[drive.baud_addr]
    threading.Thread(target=panel, args=(drive,), daemon=True).start()
    serve(drive, a.link)


if __name__ == '__main__':
    main()
