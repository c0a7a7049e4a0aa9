/*
 * Stand-in for the exports of the native host program that 005_netwr's bridge calls back (the
 * body-less externs of Module1 such as EFGetRegIntA, which the native host resolves in itself).
 * The host stand-in (host.exe) registers its managed implementation with Host_SetExports; without
 * one registered the default value comes back, as from a host that has no such setting.
 */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

typedef uint32_t (*GETREGINT)(const char *section, const char *key, int32_t def, const char *base);

static GETREGINT getRegInt;

EXPORT void Host_SetExports(GETREGINT regInt)
{
	getRegInt = regInt;
}

/* The host's integer setting: section, value name, default, base key (NULL: the program's own). */
EXPORT uint32_t EFGetRegIntA(const char *section, const char *key, int32_t def, const char *base)
{
	return getRegInt != 0 ? getRegInt(section, key, def, base) : (uint32_t)def;
}
