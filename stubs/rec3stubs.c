/*
 * Stand-in for the pieces of the Windows runtime that Rec3Sdk's module calls and glibc lacks:
 * the MSVC operator new and delete (exported as `new` and `delete`), KERNEL32's EncodePointer and
 * DecodePointer, and the CRT's _cexit and _wfsopen. It is not the Windows runtime; the assembly's
 * .config file maps those names here, everything else of "msvcrt" goes to the C library.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

void *new(size_t size)
{
	return malloc(size ? size : 1);
}

void delete(void *ptr, size_t size)
{
	(void)size;
	free(ptr);
}

/* Pointers are encoded by a per-process cookie, so a pointer that is used without decoding is
 * wrong, as on Windows. Encoding twice with the same cookie gives the pointer back. */
static uintptr_t pointer_cookie(void)
{
	static uintptr_t cookie;
	if (cookie == 0)
		cookie = ((uintptr_t)getpid() << 20) ^ (uintptr_t)&cookie ^ 0x5bd1e995u;
	return cookie;
}

void *EncodePointer(void *ptr)
{
	return (void *)((uintptr_t)ptr ^ pointer_cookie());
}

void *DecodePointer(void *ptr)
{
	return (void *)((uintptr_t)ptr ^ pointer_cookie());
}

/* Native shutdown without ending the process: flush every open stream. */
void _cexit(void)
{
	fflush(NULL);
}

/* Opens a file named by a UTF-16 path and mode, as on Windows; the share flag has no meaning here. */
static char *utf16_to_utf8(const uint16_t *s)
{
	size_t n = 0;
	while (s[n])
		n++;
	char *out = malloc(n * 3 + 1), *o = out;
	if (!out)
		return NULL;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			*o++ = (char)c;
		} else if (c < 0x800) {
			*o++ = (char)(0xC0 | (c >> 6));
			*o++ = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			*o++ = (char)(0xE0 | (c >> 12));
			*o++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*o++ = (char)(0x80 | (c & 0x3F));
		} else {
			*o++ = (char)(0xF0 | (c >> 18));
			*o++ = (char)(0x80 | ((c >> 12) & 0x3F));
			*o++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*o++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*o = 0;
	return out;
}

FILE *_wfsopen(const uint16_t *filename, const uint16_t *mode, int shflag)
{
	(void)shflag;
	char *name = utf16_to_utf8(filename), *m = utf16_to_utf8(mode);
	FILE *f = name && m ? fopen(name, m) : NULL;
	free(name);
	free(m);
	return f;
}
