/*
 * Stand-in for the three Windows kernel32 profile functions that IniFile (USB_VCP_V1) calls through
 * DllImport("kernel32"): GetPrivateProfileString, GetPrivateProfileSection and
 * WritePrivateProfileString. Mono looks for libkernel32.so beside the program; this file is built
 * into it. It reads and writes plain INI files ([section], key=value, ';' comments), matching
 * section and key names without regard to case, as Windows does.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINE 1024

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Returns the section name when line is "[name]", else NULL. */
static char *section_name(char *line)
{
    char *s = trim(line);
    size_t n = strlen(s);
    if (n < 2 || s[0] != '[' || s[n - 1] != ']') return NULL;
    s[n - 1] = '\0';
    return trim(s + 1);
}

/* Splits "key=value" in place; returns 0 when the line holds no key. */
static int split_entry(char *line, char **key, char **value)
{
    char *eq = strchr(line, '=');
    char *s = trim(line);
    if (*s == ';' || *s == '#' || eq == NULL) return 0;
    *eq = '\0';
    *key = trim(s);
    *value = trim(eq + 1);
    return 1;
}

/* Copies src into dst of size, truncated; returns the number of characters copied. */
static int copy_out(char *dst, int size, const char *src)
{
    int n = (int)strlen(src);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(dst, src, n);
    dst[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char line[MAX_LINE];
    int in_section = 0;
    FILE *f = fopen(path, "r");
    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            char *name, *k, *v;
            char copy[MAX_LINE];
            strcpy(copy, line);
            if ((name = section_name(copy)) != NULL)
            {
                in_section = strcasecmp(name, section) == 0;
            }
            else if (in_section && split_entry(line, &k, &v) && strcasecmp(k, key) == 0)
            {
                fclose(f);
                return copy_out(ret, size, v);
            }
        }
        fclose(f);
    }
    return copy_out(ret, size, def != NULL ? def : "");
}

/* Fills ret with "key=value\0" entries ending in an extra '\0'; returns the length without it. */
int GetPrivateProfileSection(const char *section, char *ret, int size, const char *path)
{
    char line[MAX_LINE];
    int in_section = 0, pos = 0;
    FILE *f = fopen(path, "r");
    if (size < 2) return 0;
    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            char *name, *k, *v;
            char copy[MAX_LINE];
            strcpy(copy, line);
            if ((name = section_name(copy)) != NULL)
            {
                in_section = strcasecmp(name, section) == 0;
            }
            else if (in_section && split_entry(line, &k, &v))
            {
                int n = snprintf(ret + pos, size - 1 - pos, "%s=%s", k, v);
                if (n < 0 || pos + n >= size - 1) break;
                pos += n + 1;
            }
        }
        fclose(f);
    }
    ret[pos] = '\0';
    return pos;
}

/* Sets key in section (a NULL value deletes the key), adding the section or key when missing. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char line[MAX_LINE];
    char *text = NULL;
    size_t len = 0;
    int in_section = 0, found_section = 0, written = 0;
    FILE *f = fopen(path, "r");
    FILE *out = open_memstream(&text, &len);
    if (out == NULL) return 0;
    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            char *name, *k, *v;
            char copy[MAX_LINE], entry[MAX_LINE];
            strcpy(copy, line);
            strcpy(entry, line);
            if ((name = section_name(copy)) != NULL)
            {
                if (in_section && !written && value != NULL)
                {
                    fprintf(out, "%s=%s\n", key, value);
                    written = 1;
                }
                in_section = strcasecmp(name, section) == 0;
                found_section |= in_section;
            }
            else if (in_section && split_entry(entry, &k, &v) && strcasecmp(k, key) == 0)
            {
                if (value != NULL && !written) fprintf(out, "%s=%s\n", key, value);
                written = 1;
                continue;
            }
            fputs(line, out);
            if (line[strlen(line) - 1] != '\n') fputc('\n', out);
        }
        fclose(f);
    }
    if (!written && value != NULL)
    {
        if (!found_section) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    f = fopen(path, "w");
    if (f != NULL)
    {
        fwrite(text, 1, len, f);
        fclose(f);
    }
    free(text);
    return f != NULL;
}
