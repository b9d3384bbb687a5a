/*
 * Stand-in for the three kernel32 entry points that SysLogMgr declares with DllImport and
 * that Linux lacks: GetPrivateProfileString, WritePrivateProfileString and Beep.
 * Built with gcc into libkernel32.so beside SysLogMgr.exe, where Mono finds it.
 * The two profile calls do the real INI work, with the Windows behaviour the program relies
 * on: section and key names match whatever their case, the default comes back when the file,
 * section or key is missing, the value is cut to nSize-1 characters, a write creates the file,
 * section or key or replaces the value, and a backslash in the file's path is a separator.
 * Beep is a plain stand-in for the PC speaker: it takes the duration and makes no sound.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <unistd.h>
#include <pthread.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Where a key stands in the text, or where a new one goes. */
struct hit
{
	long sec_end;		/* just past the section's last line, -1 without the section */
	long line_start, line_end;	/* the key's line, line_start -1 without the key */
	const char *val;
	long val_len;
};

static char *unix_path(const char *path)
{
	char *p = strdup(path), *c;
	for (c = p; *c; c++)
		if (*c == '\\')
			*c = '/';
	return p;
}

static char *read_all(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *buf;
	long n;
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	rewind(f);
	buf = malloc(n + 1);
	n = fread(buf, 1, n, f);
	buf[n] = 0;
	fclose(f);
	return buf;
}

static void trim(const char **s, const char **e)
{
	while (*s < *e && isspace((unsigned char)**s))
		(*s)++;
	while (*e > *s && isspace((unsigned char)(*e)[-1]))
		(*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
	return (long)strlen(name) == e - s && strncasecmp(s, name, e - s) == 0;
}

static int find(const char *text, const char *app, const char *key, struct hit *h)
{
	const char *line, *next, *s, *e, *c, *ks, *ke;
	int in = 0;
	h->sec_end = -1;
	h->line_start = -1;
	for (line = text; *line; line = next)
	{
		next = strchr(line, '\n');
		next = next ? next + 1 : line + strlen(line);
		s = line;
		e = next;
		trim(&s, &e);
		if (s == e)
			continue;
		if (*s == '[')
		{
			c = memchr(s, ']', e - s);
			if (!c)
				c = e;
			s++;
			trim(&s, &c);
			in = same(s, c, app);
			if (in)
				h->sec_end = next - text;
			continue;
		}
		if (!in)
			continue;
		h->sec_end = next - text;
		c = memchr(s, '=', e - s);
		if (!c || h->line_start >= 0)
			continue;
		ks = s;
		ke = c;
		trim(&ks, &ke);
		if (!same(ks, ke, key))
			continue;
		s = c + 1;
		trim(&s, &e);
		h->line_start = line - text;
		h->line_end = e - text;
		h->val = s;
		h->val_len = e - s;
	}
	return h->line_start >= 0;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
	char *buf, int size, const char *file)
{
	char *path, *text;
	const char *v = def ? def : "";
	long n;
	struct hit h;
	if (size <= 0)
		return 0;
	pthread_mutex_lock(&lock);
	path = unix_path(file);
	text = read_all(path);
	if (text && find(text, app, key, &h))
	{
		v = h.val;
		n = h.val_len;
	}
	else
		n = strlen(v);
	if (n > size - 1)
		n = size - 1;
	memcpy(buf, v, n);
	buf[n] = 0;
	free(text);
	free(path);
	pthread_mutex_unlock(&lock);
	return (int)n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file)
{
	char *path, *text;
	FILE *f;
	struct hit h;
	int ok;
	pthread_mutex_lock(&lock);
	path = unix_path(file);
	text = read_all(path);
	if (!text)
		text = strdup("");
	f = fopen(path, "wb");
	ok = f != NULL;
	if (f)
	{
		if (find(text, app, key, &h))
		{
			fwrite(text, 1, h.line_start, f);
			fprintf(f, "%s=%s", key, val);
			fputs(text + h.line_end, f);
		}
		else if (h.sec_end >= 0)
		{
			fwrite(text, 1, h.sec_end, f);
			if (text[h.sec_end - 1] != '\n')
				fputs("\n", f);
			fprintf(f, "%s=%s\n", key, val);
			fputs(text + h.sec_end, f);
		}
		else
		{
			fputs(text, f);
			if (*text && text[strlen(text) - 1] != '\n')
				fputs("\n", f);
			fprintf(f, "[%s]\n%s=%s\n", app, key, val);
		}
		ok = fclose(f) == 0;
	}
	free(text);
	free(path);
	pthread_mutex_unlock(&lock);
	return ok;
}

int Beep(unsigned freq, unsigned duration)
{
	usleep(duration * 1000);
	return 1;
}
