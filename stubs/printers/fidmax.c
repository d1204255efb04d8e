/* Stand-in for fidmax.dll, the loyalty-code library (cFidmax.fidmaxGenerateCode, cdecl): builds
   an ELF shared object named fidmax.dll, which Mono loads by that name from beside the program.
   The code is a 12-character hash of all the arguments; the string is heap memory, freed by the
   marshaller. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static uint64_t mix(uint64_t h, const void *p, size_t n)
{
    for (size_t i = 0; i < n; i++)
        h = (h ^ ((const unsigned char *)p)[i]) * 0x100000001b3ULL;   /* FNV-1a */
    return h;
}

char *fidmaxGenerateCode(uint64_t timestamp, float amount, uint64_t receiptId, int partnerId,
                         int locationId, int cashRegisterId)
{
    static const char digits[] = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
    int32_t cents = (int32_t)(amount * 100 + (amount < 0 ? -0.5f : 0.5f));
    uint64_t h = 0xcbf29ce484222325ULL;
    h = mix(h, &timestamp, sizeof timestamp);
    h = mix(h, &cents, sizeof cents);
    h = mix(h, &receiptId, sizeof receiptId);
    h = mix(h, &partnerId, sizeof partnerId);
    h = mix(h, &locationId, sizeof locationId);
    h = mix(h, &cashRegisterId, sizeof cashRegisterId);
    char code[13];
    for (int i = 0; i < 12; i++, h >>= 5)
        code[i] = digits[h & 31];
    code[12] = 0;
    return strdup(code);
}
