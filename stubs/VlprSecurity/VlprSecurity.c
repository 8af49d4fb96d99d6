/*
 * Stand-in for VlprSecurity.dll, the licence dongle and camera authorisation library. There is no
 * dongle here, so it always refuses: LockSingle answers ET_UNIT_NOT_FOUND and Vlpr_Verify false,
 * whatever it is given.
 */
#include <stdint.h>

#define ET_UNIT_NOT_FOUND 5

typedef int (*VLPR_ONDES_CALLBACK)(const char *input, const char *key, void *buffer);

int LockSingle(const char *systemsign)
{
    (void)systemsign;
    return ET_UNIT_NOT_FOUND;
}

int Vlpr_Verify(uint32_t uhi, uint32_t ulo, const char *systemsign, VLPR_ONDES_CALLBACK ondes)
{
    (void)uhi, (void)ulo, (void)systemsign, (void)ondes;
    return 0;
}
