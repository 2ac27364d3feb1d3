/*
 * Stand-in for the two Windows kernel32 INI calls that BOIniManager uses
 * (GetPrivateProfileString and WritePrivateProfileString), which Mono on Linux does not have.
 * Built as libkernel32.so beside the exe, where Mono finds it by the name "kernel32".
 * Paths come with backslashes, taken here as folder separators. Strings arrive as UTF-8, and the
 * char[] buffer of GetPrivateProfileString holds one byte per char, so text goes back as Latin-1.
 * Sections and keys are matched without regard to case, as Windows does.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINHAS 4096
#define TAM_LINHA 4096

static char *caminho(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *apara(char *s)
{
    char *f;
    while (isspace((unsigned char)*s))
        s++;
    f = s + strlen(s);
    while (f > s && isspace((unsigned char)f[-1]))
        *--f = '\0';
    return s;
}

/* Reads the file into lines; returns how many (0 when it does not exist). */
static int ler(const char *path, char linhas[][TAM_LINHA])
{
    char *p = caminho(path);
    FILE *f = fopen(p, "r");
    int n = 0;
    free(p);
    if (!f)
        return 0;
    while (n < MAX_LINHAS && fgets(linhas[n], TAM_LINHA, f))
        linhas[n][strcspn(linhas[n], "\r\n")] = '\0', n++;
    fclose(f);
    return n;
}

/* Section name of a "[name]" line, or NULL. */
static char *secao(char *linha)
{
    char *s = apara(linha), *f;
    if (*s != '[' || !(f = strchr(s, ']')))
        return NULL;
    *f = '\0';
    return apara(s + 1);
}

/* Copies UTF-8 text into the one-byte-per-char buffer; returns the new position. */
static int copiar(char *buf, int pos, int tam, const char *s)
{
    const unsigned char *u = (const unsigned char *)s;
    while (*u && pos < tam - 1) {
        unsigned int c = *u++;
        if (c >= 0xC0 && (*u & 0xC0) == 0x80) {
            int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : 1;
            c &= 0x3F >> extra;
            while (extra-- && (*u & 0xC0) == 0x80)
                c = (c << 6) | (*u++ & 0x3F);
        }
        buf[pos++] = c <= 0xFF ? (char)c : '?';
    }
    buf[pos] = '\0';
    return pos;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                            char *buf, int size, const char *path)
{
    static char linhas[MAX_LINHAS][TAM_LINHA];
    int n = ler(path, linhas), i, pos = 0, dentro = 0;
    if (size <= 0)
        return 0;
    buf[0] = '\0';
    for (i = 0; i < n; i++) {
        char *nome = secao(linhas[i]), *igual;
        if (nome) {
            dentro = section && strcasecmp(nome, section) == 0;
            if (!section && pos < size - 1)
                pos = copiar(buf, pos, size, nome) + 1;
            continue;
        }
        if (!dentro || !(igual = strchr(linhas[i], '=')))
            continue;
        *igual = '\0';
        if (!key) {
            if (pos < size - 1)
                pos = copiar(buf, pos, size, apara(linhas[i])) + 1;
        } else if (strcasecmp(apara(linhas[i]), key) == 0) {
            return copiar(buf, 0, size, apara(igual + 1));
        }
    }
    if (section && key)
        return copiar(buf, 0, size, defaultValue ? defaultValue : "");
    /* Lists end with a second NUL. */
    if (pos >= size)
        pos = size - 1;
    buf[pos] = '\0';
    return pos;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    static char linhas[MAX_LINHAS][TAM_LINHA];
    char copia[TAM_LINHA], *p;
    int n = ler(path, linhas), i, inicio = -1, fim = n, chave = -1;
    FILE *f;
    if (!section || !key || !value)
        return 0;
    for (i = 0; i < n; i++) {
        char *nome, *igual;
        strcpy(copia, linhas[i]);
        if ((nome = secao(copia))) {
            if (inicio >= 0 && fim == n)
                fim = i;
            if (inicio < 0 && strcasecmp(nome, section) == 0)
                inicio = i;
        } else if (inicio >= 0 && fim == n && chave < 0 && (igual = strchr(copia, '='))) {
            *igual = '\0';
            if (strcasecmp(apara(copia), key) == 0)
                chave = i;
        }
    }
    p = caminho(path);
    f = fopen(p, "w");
    free(p);
    if (!f)
        return 0;
    for (i = 0; i < n; i++) {
        if (i == chave) {
            fprintf(f, "%s=%s\n", key, value);
            continue;
        }
        if (i == fim && chave < 0)
            fprintf(f, "%s=%s\n", key, value);
        fprintf(f, "%s\n", linhas[i]);
    }
    if (inicio < 0)
        fprintf(f, "[%s]\n", section);
    if (chave < 0 && (inicio < 0 || fim == n))
        fprintf(f, "%s=%s\n", key, value);
    fclose(f);
    return 1;
}
