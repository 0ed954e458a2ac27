/* Stand-in for the INI file calls of Windows' kernel32.dll: GetPrivateProfileStringW and
   WritePrivateProfileStringW. stubs/windows.sh builds it and loads it with LD_PRELOAD, where Mono
   finds it for INFHelper's DllImport("KERNEL32.DLL"). The strings are UTF-16, the file is UTF-8 text,
   a path's backslashes are read as slashes, and section and key names match whatever their case. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

static char *to_utf8(const WCHAR *text)
{
    if (text == NULL)
        return NULL;
    size_t length = 0;
    while (text[length])
        length++;
    char *out = malloc(length * 3 + 1), *p = out;
    for (size_t i = 0; i < length; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80)
            *p++ = c;
        else if (c < 0x800) {
            *p++ = 0xC0 | c >> 6;
            *p++ = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            *p++ = 0xE0 | c >> 12;
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        } else {
            *p++ = 0xF0 | c >> 18;
            *p++ = 0x80 | (c >> 12 & 0x3F);
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        }
    }
    *p = '\0';
    return out;
}

/* Copies the UTF-8 text into out as UTF-16, at most room units; returns the units written. */
static size_t put_utf16(WCHAR *out, size_t room, const char *text)
{
    const unsigned char *s = (const unsigned char *)text;
    size_t n = 0;
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- && (*s & 0xC0) == 0x80)
            c = c << 6 | (*s++ & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > room)
                break;
            out[n++] = 0xD800 + ((c - 0x10000) >> 10);
            out[n++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
        } else {
            if (n + 1 > room)
                break;
            out[n++] = c;
        }
    }
    return n;
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r'))
        *--end = '\0';
    return s;
}

static char *file_path(const WCHAR *name)
{
    char *path = to_utf8(name);
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    return path;
}

static char *read_file(const char *path)
{
    FILE *file = fopen(path, "rb");
    if (file == NULL)
        return strdup("");
    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    fseek(file, 0, SEEK_SET);
    char *text = malloc(size + 1);
    text[fread(text, 1, size, file)] = '\0';
    fclose(file);
    return text;
}

/* A section header "[name]" gives its trimmed name, cut out of the line; any other line gives NULL. */
static char *section_name(char *line)
{
    char *end = strchr(line, ']');
    if (line[0] != '[' || end == NULL)
        return NULL;
    *end = '\0';
    return trim(line + 1);
}

int GetPrivateProfileStringW(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpDefault,
                             WCHAR *lpReturnedString, uint32_t nSize, const WCHAR *lpFileName)
{
    if (nSize < 2)
        return 0;
    char *section = to_utf8(lpAppName), *key = to_utf8(lpKeyName), *path = file_path(lpFileName);
    char *text = read_file(path), *current = NULL, *value = NULL, *rest = text, *line;
    size_t n = 0;
    while ((line = strsep(&rest, "\n")) != NULL) {
        line = trim(line);
        char *name = section_name(line);
        if (name != NULL) {
            current = name;
            if (section == NULL && n < nSize - 1) {
                n += put_utf16(lpReturnedString + n, nSize - 2 - n, name);
                lpReturnedString[n++] = 0;
            }
            continue;
        }
        char *equals = strchr(line, '=');
        if (section == NULL || current == NULL || equals == NULL || strcasecmp(current, section) != 0)
            continue;
        *equals = '\0';
        if (key == NULL) {
            if (n < nSize - 1) {
                n += put_utf16(lpReturnedString + n, nSize - 2 - n, trim(line));
                lpReturnedString[n++] = 0;
            }
        } else if (strcasecmp(trim(line), key) == 0) {
            value = trim(equals + 1);
            break;
        }
    }
    int result;
    if (section != NULL && key != NULL) {
        char *fallback = to_utf8(lpDefault);
        n = put_utf16(lpReturnedString, nSize - 1, value ? value : fallback ? fallback : "");
        lpReturnedString[n] = 0;
        free(fallback);
        result = n;
    } else {
        /* The list ends in one more '\0'; an empty list is a single '\0'. */
        lpReturnedString[n] = 0;
        result = n > 0 ? n - 1 : 0;
    }
    free(section);
    free(key);
    free(path);
    free(text);
    return result;
}

int WritePrivateProfileStringW(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpString,
                               const WCHAR *lpFileName)
{
    char *section = to_utf8(lpAppName), *key = to_utf8(lpKeyName), *value = to_utf8(lpString);
    char *path = file_path(lpFileName), *text = read_file(path), *rest = text, *line;
    char *content = NULL;
    size_t size = 0;
    FILE *out = open_memstream(&content, &size);
    int inside = 0, written = 0;
    while ((line = strsep(&rest, "\n")) != NULL) {
        if (rest == NULL && *line == '\0')
            break;
        char *copy = strdup(line), *name = section_name(trim(copy)), *equals = strchr(copy, '=');
        if (name != NULL) {
            if (inside && !written) {
                fprintf(out, "%s=%s\n", key, value);
                written = 1;
            }
            inside = strcasecmp(name, section) == 0;
        } else if (inside && !written && equals != NULL) {
            *equals = '\0';
            if (strcasecmp(trim(copy), key) == 0) {
                fprintf(out, "%s=%s\n", key, value);
                written = 1;
                free(copy);
                continue;
            }
        }
        free(copy);
        fprintf(out, "%s\n", line);
    }
    if (!written) {
        if (!inside)
            fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    FILE *file = fopen(path, "wb");
    if (file != NULL) {
        fwrite(content, 1, size, file);
        fclose(file);
    }
    free(section);
    free(key);
    free(value);
    free(path);
    free(text);
    free(content);
    return file != NULL;
}
