/* Stand-in for Thermal.dll, the vendor library of the Thermal fiscal printer (ThermalDll.cs),
   built as libThermal.so beside the program: Mono maps DllImport "Thermal.dll" to it. It keeps
   the printer's memory: the open receipt with its items per tax group, the non-fiscal block, the
   day's turnover, the receipt counters and the last error. Only the 22 functions Thermal.cs calls.
   Amounts are in hundredths, quantities in thousandths; byte[] texts come without length or NUL.
   The error message is returned in the library's own static buffer, which the caller must not free. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef const unsigned char *text;

/* Tax groups А Г Д Ђ Е Ж И Ј К in hundredths of a percent; -1 = not defined. */
static const int vat[9] = { 0, -1, -1, 2000, 1000, -1, -1, -1, -1 };
static const char PIB[] = "100000003", IBFM[] = "TH000001";

static int connected, error, open, nonfiscal, items;
static int64_t total, receipt[9];
static int day[9], totalRec, todayRec, totNonfisc, todayNonfisc, zReports;
static char message[128], cashier[17], display[2][21];

static int fail(int id, const char *text)
{
    error = id;
    snprintf(message, sizeof message, "%s", text);
    return id;
}

static int ok(void)
{
    error = 0;
    message[0] = 0;
    return 0;
}

#define NEED_CONNECTION if (!connected) return fail(1, "Fiskalni štampač nije povezan!")
#define NEED_RECEIPT if (!open) return fail(2, "Nema otvorenog fiskalnog računa!")
#define NO_RECEIPT if (open) return fail(5, "Postoji otvoren fiskalni račun!")

/* Copies a byte[] text: at most max bytes, up to the first control byte. */
static void copy(char *to, text from, int max)
{
    int i = 0;
    for (; from && i < max && from[i] >= 0x20; i++)
        to[i] = from[i];
    to[i] = 0;
}

int ThermalConnect(const char *port, int baud)
{
    connected = 1;
    return ok();
}

int ThermalDisconnect(void)
{
    connected = 0;
    return ok();
}

int ThermalGetLastErrorID(void) { return error; }

const char *ThermalGetLastErrorMsg(void) { return message; }

int ThermalGetStatus(int *hw, int *mode, int *tot, int *year, int *month, int *dayOfMonth,
                     char *pib, char *ibfm, char *version)
{
    NEED_CONNECTION;
    *hw = 1;
    *mode = 1;
    *tot = zReports;
    *year = 15, *month = 1, *dayOfMonth = 1;
    strcpy(pib, PIB);
    strcpy(ibfm, IBFM);
    strcpy(version, "1.0");
    return ok();
}

int ThermalGetVAT(int *rates)
{
    NEED_CONNECTION;
    memcpy(rates, vat, sizeof vat);
    return ok();
}

int ThermalDisplay(text line1, text line2)
{
    NEED_CONNECTION;
    copy(display[0], line1, 20);
    copy(display[1], line2, 20);
    return ok();
}

int ThermalSetCashier(const char *number, text name)
{
    NEED_CONNECTION;
    copy(cashier, name, 16);
    return ok();
}

void ThermalStartTransaction(void)
{
    if (!connected)
        fail(1, "Fiskalni štampač nije povezan!");
    else if (open)
        fail(57, "Fiskalni račun je već otvoren.");
    else if (nonfiscal)
        fail(6, "Otvoren je nefiskalni račun!");
    else {
        open = 1, items = 0, total = 0;
        memset(receipt, 0, sizeof receipt);
        ok();
    }
}

int ThermalSellPLU(text name, int price, int quantity, int tax, int unit)
{
    NEED_CONNECTION;
    NEED_RECEIPT;
    if (tax < 0 || tax > 8 || vat[tax] < 0)
        return fail(3, "Poreska stopa nije definisana!");
    if (price < 0 || quantity <= 0)
        return fail(4, "Neispravna cena ili količina!");
    int64_t amount = ((int64_t)price * quantity + 500) / 1000;
    receipt[tax] += amount;
    total += amount;
    items++;
    return ok();
}

int ThermalSubtotal(int64_t *sum)
{
    NEED_CONNECTION;
    NEED_RECEIPT;
    *sum = total;
    return ok();
}

int ThermalStornoAll(void)
{
    NEED_CONNECTION;
    NEED_RECEIPT;
    items = 0, total = 0;
    memset(receipt, 0, sizeof receipt);
    return ok();
}

/* Payment closes the receipt once it covers the total; a short payment leaves it open. */
int ThermalPay(int cash, int cheque, int card)
{
    NEED_CONNECTION;
    NEED_RECEIPT;
    if (cash < 0 || cheque < 0 || card < 0)
        return fail(4, "Neispravan iznos uplate!");
    if ((int64_t)cash + cheque + card < total)
        return fail(7, "Uplaćeni iznos je manji od iznosa računa!");
    for (int i = 0; i < 9; i++)
        day[i] += (int)receipt[i];
    open = 0;
    totalRec++, todayRec++;
    return ok();
}

int ThermalGetTotalizers(int *t1, int *t2, int *t3, int *t4, int *t5, int *t6, int *t7, int *t8,
                         int *t9, int *allReceipts, int *today, int *allNonfiscal, int *todayNonfiscal)
{
    NEED_CONNECTION;
    int *t[9] = { t1, t2, t3, t4, t5, t6, t7, t8, t9 };
    for (int i = 0; i < 9; i++)
        *t[i] = day[i];
    *allReceipts = totalRec, *today = todayRec;
    *allNonfiscal = totNonfisc, *todayNonfiscal = todayNonfisc;
    return ok();
}

/* Transaction state as text: "1" while a fiscal receipt is open, its lines, its subtotal, and
   "1" while a non-fiscal block is open. The caller's buffers hold 20 characters. */
int ThermalTranReadOut(char *tran, char *line, char *subtotal, char *printing)
{
    NEED_CONNECTION;
    sprintf(tran, "%d", open);
    sprintf(line, "%d", items);
    sprintf(subtotal, "%lld", (long long)total);
    sprintf(printing, "%d", nonfiscal);
    return ok();
}

int ThermalInfoPrint(text line, int flag)
{
    NEED_CONNECTION;
    NO_RECEIPT;
    nonfiscal = 1;
    return ok();
}

int ThermalInfoEnd(void)
{
    NEED_CONNECTION;
    if (nonfiscal) {
        nonfiscal = 0;
        totalRec++, todayRec++, totNonfisc++, todayNonfisc++;
    }
    return ok();
}

int ThermalDrawer(void)
{
    NEED_CONNECTION;
    return ok();
}

/* Z report: closes the day; a day without receipts gives 256 (no turnover), still closed. */
int ThermalDayReport(void)
{
    NEED_CONNECTION;
    NO_RECEIPT;
    int empty = todayRec == 0;
    memset(day, 0, sizeof day);
    todayRec = todayNonfisc = 0;
    zReports++;
    return empty ? fail(256, "Nema prometa od poslednjeg dnevnog izveštaja.") : ok();
}

int ThermalIntersection(void)
{
    NEED_CONNECTION;
    NO_RECEIPT;
    return ok();
}

int ThermalEraseAllPLU(void)
{
    NEED_CONNECTION;
    NO_RECEIPT;
    return ok();
}

/* Dates as "yy.MM.dd". */
int ThermalPeriodicalReport(const char *start, const char *end, int type)
{
    NEED_CONNECTION;
    int y1, m1, d1, y2, m2, d2;
    if (sscanf(start, "%2d.%2d.%2d", &y1, &m1, &d1) != 3 || sscanf(end, "%2d.%2d.%2d", &y2, &m2, &d2) != 3
        || y1 * 10000 + m1 * 100 + d1 > y2 * 10000 + m2 * 100 + d2)
        return fail(8, "Neispravan period izveštaja!");
    return ok();
}
