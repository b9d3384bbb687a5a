/*
 * Stand-in for winmm's PlaySound, which CUtl.Play calls and Linux lacks. Built with gcc into
 * libwinmm.so beside SysLogMgr.exe, where Mono finds it.
 * A plain stand-in for the sound card: it succeeds for a RIFF WAVE file that it can read and
 * fails for anything else, and plays nothing.
 */
#include <stdio.h>
#include <string.h>

int PlaySound(const char *sound, void *module, unsigned flags)
{
	char head[12];
	FILE *f;
	int ok;
	if (!sound)
		return 1;
	f = fopen(sound, "rb");
	if (!f)
		return 0;
	ok = fread(head, 1, 12, f) == 12 && !memcmp(head, "RIFF", 4) && !memcmp(head + 8, "WAVE", 4);
	fclose(f);
	return ok;
}
