#!/usr/bin/env python3
"""Stand-in for a Galeb FP550 or DP25 fiscal printer on the far end of a serial line (Driver_Galeb).
Run it behind socat, which gives the program a pty to open as its port:
    socat pty,raw,echo=0,link=/tmp/fp550 EXEC:'python3 galeb.py fp550 --state /tmp/fp550.json'
(or dp25). --state FILE keeps the printer's memory across restarts; --open starts with a fiscal
receipt open, as a sale cut short leaves it. Frames: host 01 LEN SEQ CMD data 05 C1..C4 03, reply
01 LEN SEQ CMD data 04 S0..S5 05 C1..C4 03; the checksum is the sum from LEN to 05 as four hex
digits sent as 0x30+digit. It keeps the PLU table, the open receipts, the day's turnover and the
counters, and logs frames and printing to stderr."""
import json, os, re, sys
from decimal import Decimal, InvalidOperation

MODEL = sys.argv[1].lower()
PIB, IBFM = '100000001', 'GA00' + ('0550' if MODEL == 'fp550' else '0025')
# Tax groups А Г Д Ђ Е Ж И Ј К (printer bytes) with their rates; None = not defined.
TARIFFS = '\xc0\xc3\xc4\x80\xc5\xc6\xc8\xa3\xca'
RATES = ['0.00', None, None, '20.00', '10.00', None, None, None, None]
REPORTS = {'fp550': {'0A': 'Z', '2': 'X'}, 'dp25': {'0': 'Z', '1': 'X'}}[MODEL]

STATE = sys.argv[sys.argv.index('--state') + 1] if '--state' in sys.argv else None
plu = {}                     # code -> [tariff, price (hundredths), name, sold (thousandths)]
listed = []                  # codes still to give for k "N"
receipt = None
nonfiscal = False
counters = {'all': 0, 'fiscal': 0, 'z': 0, 'day': 0}
if STATE and os.path.exists(STATE):
    with open(STATE) as f:
        plu, receipt, nonfiscal, counters = json.load(f)
if '--open' in sys.argv and receipt is None:
    receipt = {'items': 0, 'total': 0, 'paid': 0}
operator, display = '', ['', '']


def log(text):
    print(text, file=sys.stderr, flush=True)


class Refused(Exception):
    """S0 0x01 syntax error, S0 0x02 bad command, S1 0x02 not allowed now."""
    def __init__(self, byte, bit):
        self.byte, self.bit = byte, bit


SYNTAX, BAD_COMMAND, NOT_ALLOWED = (0, 1), (0, 2), (1, 2)


def check(condition, error=SYNTAX):
    if not condition:
        raise Refused(*error)


def hundredths(text):
    try:
        value = Decimal(text)
    except InvalidOperation:
        raise Refused(*SYNTAX)
    check(value >= 0 and value == round(value, 2))
    return int(value * 100)


def plu_line(code):
    tariff, price, name, sold = plu[code]
    fields = [code, tariff, '%d.%02d' % divmod(price, 100), '%d.%03d' % divmod(sold, 1000), name]
    if MODEL == 'dp25':
        fields = [tariff, fields[2], code, fields[3], name]
    return 'P,' + ','.join(fields)


def pluc(a):
    global listed
    if a[:1] == 'R':
        return plu_line(a[1:]) if a[1:] in plu else 'N'
    if a[:1] == 'P':
        m = re.fullmatch(r'P(.)(\d+),([\d.]+),(.*)', a, re.S)
        check(m and m.group(1) in TARIFFS and len(m.group(4)) <= (32 if MODEL == 'fp550' else 22))
        plu[str(int(m.group(2)))] = [m.group(1), hundredths(m.group(3)), m.group(4), 0]
        return 'P'
    if a[:1] == 'C':
        m = re.fullmatch(r'C(\d+),([\d.]+)', a)
        check(m)
        if m.group(1) not in plu:
            return 'N'
        plu[m.group(1)][1] = hundredths(m.group(2))
        return 'P'
    if a == 'DA' and MODEL == 'dp25':
        check(receipt is None, NOT_ALLOWED)
        plu.clear()
        return 'P'
    if a[:1] == 'D':
        check(receipt is None, NOT_ALLOWED)
        return 'P' if plu.pop(a[1:], None) else 'N'
    if a in ('F', 'N'):
        if a == 'F':
            listed = sorted(plu, key=int)
        return plu_line(listed.pop(0)) if listed else 'N'
    raise Refused(*SYNTAX)


def run(cmd, a):
    """Carries out one command; returns the reply data."""
    global receipt, nonfiscal, operator
    if cmd == 'J':
        return ''
    if cmd == 'c':
        return PIB
    if cmd == 'Z':
        return ','.join((MODEL.upper(), '1.00', '010115', str(counters['z']), IBFM))
    if cmd == 'S' and MODEL == 'fp550':
        return '2,' + ''.join('0' if r is None else '1' for r in RATES) + ',' + ','.join(r or '0.00' for r in RATES)
    if cmd in '/#':
        display['/#'.index(cmd)] = a
        return ''
    if cmd == 'k':
        return pluc(a)
    if cmd == 'j':
        log('fioka otvorena')
        return ''
    if cmd == 'f':
        fields = a.split(',', 2)
        check(len(fields) == 3)
        operator = fields[2]
        return ''
    if cmd == '0':
        check(re.fullmatch(r'\d+;\d+,\d+', a))
        check(receipt is None and not nonfiscal, NOT_ALLOWED)
        receipt = {'items': 0, 'total': 0, 'paid': 0}
        log('fiskalni račun otvoren, kasir ' + operator)
        return ''
    if cmd == '4':
        m = re.fullmatch(r'S\+(\d+)\*(\d+(?:\.\d{1,3})?)', a)
        check(m and m.group(1) in plu)
        check(receipt is not None, NOT_ALLOWED)
        item, qty = plu[m.group(1)], int(Decimal(m.group(2)) * 1000)
        check(qty > 0 and RATES[TARIFFS.index(item[0])] is not None)
        receipt['items'] += 1
        receipt['total'] += (item[1] * qty + 500) // 1000
        item[3] += qty
        log('  %s x %s' % (item[2], m.group(2)))
        return ''
    if cmd == '3':
        check(receipt is not None, NOT_ALLOWED)
        return str(receipt['total'])
    if cmd == '5':
        check(re.fullmatch(r'[PDC][\d.]+', a))
        if receipt is None:
            return 'F'
        receipt['paid'] += hundredths(a[1:])
        due = receipt['total'] - receipt['paid']
        return 'D,%d' % due if due > 0 else 'R,%d' % -due
    if cmd == '8':
        check(receipt is not None and receipt['paid'] >= receipt['total'], NOT_ALLOWED)
        counters['all'] += 1
        counters['fiscal'] += 1
        counters['day'] += receipt['total']
        log('fiskalni račun zatvoren: %(items)d stavki, iznos %(total)d, uplaćeno %(paid)d' % receipt)
        receipt = None
        return '%(all)d,%(fiscal)d' % counters
    if cmd == 'L':
        check(a == 'T')
        r = receipt or {'items': 0, 'total': 0, 'paid': 0}
        return '%d,%d,%d,%d' % (receipt is not None, r['items'], r['total'], r['paid'])
    if cmd == '&':
        check(receipt is None and not nonfiscal, NOT_ALLOWED)
        nonfiscal = True
        return ''
    if cmd == '*':
        check(nonfiscal, NOT_ALLOWED)
        log('  ' + a)
        return ''
    if cmd == "'":
        check(nonfiscal, NOT_ALLOWED)
        nonfiscal = False
        counters['all'] += 1
        return '%(all)d' % counters
    if cmd == 'E':
        check(a in REPORTS)
        check(receipt is None and not nonfiscal, NOT_ALLOWED)
        log('%s izveštaj, promet %d' % (REPORTS[a], counters['day']))
        if REPORTS[a] == 'Z':
            counters['z'] += 1
            counters['day'] = 0
        return '%(z)d,%(day)d' % counters
    if cmd == 'O':
        m = re.fullmatch(r'(\d\d)(\d\d)(\d\d),(\d\d)(\d\d)(\d\d)', a)
        check(m and m.group(3, 2, 1) <= m.group(6, 5, 4))
        check(receipt is None and not nonfiscal, NOT_ALLOWED)
        log('periodični izveštaj ' + a)
        return ''
    raise Refused(*BAD_COMMAND)


def checksum(body):
    return bytes(0x30 + int(c, 16) for c in '%04X' % (sum(body) & 0xFFFF))


def answer(frame):
    seq, cmd, data = frame[2], chr(frame[3]), frame[4:-6].decode('latin-1')
    status = [0] * 6
    try:
        out = run(cmd, data)
    except Refused as e:
        out = ''
        status[e.byte] |= e.bit
    status[2] |= (0x08 if receipt is not None else 0) | (0x20 if nonfiscal else 0)
    if STATE:
        with open(STATE, 'w') as f:
            json.dump([plu, receipt, nonfiscal, counters], f)
    data = out.encode('latin-1')
    body = bytes([len(data) + 0x2B, seq, frame[3]]) + data + b'\x04' + bytes(s | 0x80 for s in status) + b'\x05'
    return b'\x01' + body + checksum(body) + b'\x03'


def main():
    buffer = b''
    while True:
        chunk = os.read(0, 512)
        if not chunk:
            return
        buffer += chunk
        while b'\x03' in buffer:
            end = buffer.index(b'\x03') + 1
            frame, buffer = buffer[max(buffer.find(b'\x01', 0, end), 0):end], buffer[end:]
            log('> ' + frame.hex(' ').upper())
            good = (len(frame) >= 10 and frame[0] == 1 and frame[1] == len(frame) - 10 + 0x24
                    and frame[-6] == 5 and frame[-5:-1] == checksum(frame[1:-5]))
            reply = answer(frame) if good else b'\x15'
            log('< ' + reply.hex(' ').upper())
            os.write(1, reply)


main()
