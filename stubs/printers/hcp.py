#!/usr/bin/env python3
"""Stand-in for an HCP fiscal printer (Best, Interga, Sekunda) on the far end of a serial line (HCPDriver).
Run it behind socat, which gives the program a pty to open as its port:
    socat pty,raw,echo=0,link=/tmp/hcp EXEC:'python3 hcp.py best'     (or interga, sekunda)
Frames: host 02 LEN CMD data[LEN] CS, reply 02 LEN RES data[LEN] CS (RES 0 = done, else an error
code); CS is the low byte of the sum from LEN to the last data byte; integers little-endian, text
code page 1251. A receipt opens with its first sale and closes once paid; status answers 38 while
none is open. It keeps the PLU table, the open receipt, the day's turnover and the counters, and
logs frames and printing to stderr."""
import os, struct, sys

MODEL = sys.argv[1].lower()
PIB, IBFM = '100000002', 'HC' + {'best': '000001', 'interga': '000002', 'sekunda': '000003'}[MODEL]
RATES = [0, -1, -1, 2000, 1000, -1, -1, -1, -1]    # tax groups 0..8 in hundredths of a percent
BAD_DATA, EMPTY, UNKNOWN_PLU, RECEIPT_OPEN, BAD_COMMAND, NO_TAX, NO_RECEIPT = 1, 2, 3, 4, 5, 6, 38

plu = {}                     # code -> [name, tax group, price (hundredths)]
receipt = None               # {'items', 'total', 'paid'} in hundredths
counters = {'receipts': 0, 'day': 0, 'z': 0}
operator = ''


def log(text):
    print(text, file=sys.stderr, flush=True)


def text(data):
    return data.split(b'\0')[0].decode('cp1251')


def run(cmd, d):
    """Carries out one command; returns (result code, reply data)."""
    global receipt, operator
    if cmd == 3:
        return 0, MODEL.upper().encode().ljust(8, b'\0') + IBFM.encode() + PIB.encode()
    if cmd == 56:
        if receipt is None:
            return NO_RECEIPT, b''
        r = receipt
        return 0, struct.pack('<qqiqqq', r['total'] - r['paid'], r['total'], r['items'], r['paid'],
                              counters['day'], counters['receipts'])
    if cmd == 32:
        return 0, struct.pack('<9h', *RATES)
    if cmd == 12:
        if len(d) == 41 and MODEL == 'sekunda':
            code, name, tax, price = struct.unpack('<I32sBI', d)
        elif len(d) == 52 and MODEL != 'sekunda':
            code, barcode, name, tax, price = struct.unpack('<IQ34s1xBI', d)
        else:
            return BAD_DATA, b''
        if tax > 8 or RATES[tax] < 0:
            return NO_TAX, b''
        plu[code] = [text(name), tax, price]
        return 0, b''
    if cmd == 14:
        if receipt is not None:
            return RECEIPT_OPEN, b''
        result = 0 if plu else EMPTY
        plu.clear()
        return result, b''
    if cmd == 48:
        if len(d) != 8:
            return BAD_DATA, b''
        code, qty = struct.unpack('<II', d)
        if code not in plu:
            return UNKNOWN_PLU, b''
        if qty == 0:
            return BAD_DATA, b''
        receipt = receipt or {'items': 0, 'total': 0, 'paid': 0}
        name, tax, price = plu[code]
        receipt['items'] += 1
        receipt['total'] += (price * qty + 500) // 1000
        log('  %s x %d.%03d' % ((name,) + divmod(qty, 1000)))
        return 0, b''
    if cmd == 51:
        if len(d) != 9 or d[8] > 2:
            return BAD_DATA, b''
        if receipt is None:
            return NO_RECEIPT, b''
        receipt['paid'] += struct.unpack_from('<I', d)[0]
        if receipt['paid'] >= receipt['total']:
            counters['receipts'] += 1
            counters['day'] += receipt['total']
            log('fiskalni račun zatvoren: %(items)d stavki, iznos %(total)d, uplaćeno %(paid)d' % receipt)
            receipt = None
        return 0, b''
    if cmd == 36 and not d:
        log('fioka otvorena')
        return 0, b''
    if cmd == 36 and len(d) == 17 and d[0] == 1:
        operator = text(d[1:])
        return 0, b''
    if cmd == 42 and len(d) == 4:
        log('kasir ' + operator)
        return 0, b''
    if cmd in (88, 89, 90):
        if receipt is not None:
            return RECEIPT_OPEN, b''
        if cmd == 90:
            if len(d) != 16 or struct.unpack('<QQ', d)[0] > struct.unpack('<QQ', d)[1]:
                return BAD_DATA, b''
            log('periodični izveštaj')
            return 0, b''
        log('%s izveštaj, promet %d' % ('Z' if cmd == 88 else 'X', counters['day']))
        if cmd == 88:
            counters['z'] += 1
            counters['day'] = 0
        return 0, b''
    return BAD_COMMAND, b''


def frame(code, data):
    body = bytes([len(data), code]) + data
    return b'\x02' + body + bytes([sum(body) & 0xFF])


def main():
    buffer = b''
    while True:
        chunk = os.read(0, 512)
        if not chunk:
            return
        buffer += chunk
        while True:
            buffer = buffer[buffer.find(b'\x02'):] if b'\x02' in buffer else b''
            if len(buffer) < 2 or len(buffer) < buffer[1] + 4:
                break
            n = buffer[1]
            request, buffer = buffer[:n + 4], buffer[n + 4:]
            log('> ' + request.hex(' ').upper())
            if request[-1] == sum(request[1:-1]) & 0xFF:
                reply = frame(*run(request[2], request[3:-1]))
            else:
                reply = b'\x15'
            log('< ' + reply.hex(' ').upper())
            os.write(1, reply)


main()
