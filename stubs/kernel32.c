/* Stand-in for Windows kernel32's INI-file functions used by IniFile.cs (WritePrivateProfileString, GetPrivateProfileString, GetPrivateProfileSection), built as libkernel32.so for Mono's DllImport("kernel32"). */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
    char **lines;
    int count;
} Lines;

static void add_line(Lines *l, int pos, const char *text)
{
    l->lines = realloc(l->lines, sizeof(char *) * (l->count + 1));
    memmove(&l->lines[pos + 1], &l->lines[pos], sizeof(char *) * (l->count - pos));
    l->lines[pos] = strdup(text);
    l->count++;
}

static void load(const char *path, Lines *l)
{
    char buf[4096];
    FILE *f = fopen(path, "r");
    l->lines = NULL;
    l->count = 0;
    if (f == NULL)
        return;
    while (fgets(buf, sizeof(buf), f) != NULL)
    {
        buf[strcspn(buf, "\r\n")] = '\0';
        add_line(l, l->count, buf);
    }
    fclose(f);
}

static void free_lines(Lines *l)
{
    int i;
    for (i = 0; i < l->count; i++)
        free(l->lines[i]);
    free(l->lines);
}

static int save_and_free(const char *path, Lines *l)
{
    int i, ok = 0;
    FILE *f = fopen(path, "w");
    if (f != NULL)
    {
        for (i = 0; i < l->count; i++)
            fprintf(f, "%s\n", l->lines[i]);
        ok = fclose(f) == 0;
    }
    free_lines(l);
    return ok;
}

static const char *skip_spaces(const char *s)
{
    while (isspace((unsigned char)*s))
        s++;
    return s;
}

/* "[name]" header; with section == NULL any header matches */
static int is_section(const char *line, const char *section)
{
    const char *s = skip_spaces(line);
    const char *end;
    if (*s != '[' || (end = strchr(s, ']')) == NULL)
        return 0;
    return section == NULL || (strlen(section) == (size_t)(end - s - 1) && strncasecmp(s + 1, section, end - s - 1) == 0);
}

static int find_section(Lines *l, const char *section)
{
    int i;
    for (i = 0; i < l->count; i++)
        if (is_section(l->lines[i], section))
            return i;
    return -1;
}

/* "key=value": returns the value, or NULL when the line holds another key */
static const char *key_value(const char *line, const char *key)
{
    const char *s = skip_spaces(line);
    const char *eq = strchr(s, '=');
    const char *kend;
    if (eq == NULL || *s == ';')
        return NULL;
    kend = eq;
    while (kend > s && isspace((unsigned char)kend[-1]))
        kend--;
    if (key != NULL && (strlen(key) != (size_t)(kend - s) || strncasecmp(s, key, kend - s) != 0))
        return NULL;
    return skip_spaces(eq + 1);
}

static int copy_trimmed(char *dst, int size, const char *src)
{
    int n = (int)strlen(src);
    while (n > 0 && isspace((unsigned char)src[n - 1]))
        n--;
    if (n > size - 1)
        n = size - 1;
    memcpy(dst, src, n);
    dst[n] = '\0';
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    Lines l;
    int i, last, start;
    size_t len = strlen(key) + strlen(value) + 2;
    char *entry = malloc(len);
    snprintf(entry, len, "%s=%s", key, value);
    load(path, &l);
    start = find_section(&l, section);
    if (start < 0)
    {
        char *header = malloc(strlen(section) + 3);
        sprintf(header, "[%s]", section);
        add_line(&l, l.count, header);
        add_line(&l, l.count, entry);
        free(header);
    }
    else
    {
        last = start;
        for (i = start + 1; i < l.count && !is_section(l.lines[i], NULL); i++)
        {
            if (key_value(l.lines[i], key) != NULL)
            {
                free(l.lines[i]);
                l.lines[i] = strdup(entry);
                break;
            }
            if (*skip_spaces(l.lines[i]) != '\0')
                last = i;
        }
        if (i == l.count || is_section(l.lines[i], NULL))
            add_line(&l, last + 1, entry);
    }
    free(entry);
    return save_and_free(path, &l);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    Lines l;
    int i, start, n = -1;
    const char *value;
    load(path, &l);
    start = find_section(&l, section);
    for (i = start + 1; start >= 0 && i < l.count && !is_section(l.lines[i], NULL); i++)
    {
        if ((value = key_value(l.lines[i], key)) != NULL)
        {
            n = copy_trimmed(buffer, size, value);
            break;
        }
    }
    if (n < 0)
        n = copy_trimmed(buffer, size, def != NULL ? def : "");
    free_lines(&l);
    return n;
}

int GetPrivateProfileSection(const char *section, char *buffer, int size, const char *path)
{
    Lines l;
    int i, start, pos = 0, len, truncated = 0;
    load(path, &l);
    start = find_section(&l, section);
    for (i = start + 1; start >= 0 && i < l.count && !is_section(l.lines[i], NULL); i++)
    {
        if (key_value(l.lines[i], NULL) == NULL)
            continue;
        len = (int)strlen(skip_spaces(l.lines[i]));
        if (pos + len + 2 > size)
        {
            truncated = 1;
            break;
        }
        memcpy(buffer + pos, skip_spaces(l.lines[i]), len + 1);
        pos += len + 1;
    }
    if (size > 0)
        buffer[pos] = '\0';
    free_lines(&l);
    /* as kernel32: a buffer too small for the whole section gives size - 2 */
    return truncated ? size - 2 : pos;
}
