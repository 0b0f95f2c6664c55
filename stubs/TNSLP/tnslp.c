/*
 * Stands in for the recorder maker's analysis library (TN12SLP.dll / TN15SLP.dll), built as
 * libTN12SLP.so and libTN15SLP.so. It computes simple synthetic values, not the real analysis.
 * Calls as in Form1.Designer.cs and UpdatedImport.cs; strings are UTF-8 char* (Mono, CharSet.Ansi).
 *   void pgInit(void *hWnd, void *hPG)  nothing to set up
 *   int  sDPath(const char *dir)        output folder for Execute; 0
 *   int  Execute(const char *datPath)   raw recording -> <S|T>yyyyMMddHHmmss.spd in that folder;
 *                                        0 ok, -1 bad name, -2 unreadable, -3 no measured epoch,
 *                                        -4 no output folder / cannot write
 *   void pgCansel(void)                 nothing to cancel (Execute is synchronous)
 *   char *gDPath(void)                  the output folder, malloc'd (Mono frees it)
 * Raw file: one line per 30-second epoch, an activity count >= 0 or "-" for no signal.
 * Name: S|T + YY (hex, year-2000) + M (hex) + NNNN (hex, minutes since the 1st 00:00) + ".dat".
 */
#define _DEFAULT_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

static char *out_dir;

static void to_slash(char *s) { for (; *s; s++) if (*s == '\\') *s = '/'; }
static int clamp(int v, int lo, int hi) { return v < lo ? lo : v > hi ? hi : v; }
static int iabs(int v) { return v < 0 ? -v : v; }

void pgInit(void *hWnd, void *hPG) { (void)hWnd; (void)hPG; }
void pgCansel(void) { }

int sDPath(const char *dir)
{
    free(out_dir);
    out_dir = strdup(dir ? dir : "");
    to_slash(out_dir);
    size_t n = strlen(out_dir);
    while (n > 1 && out_dir[n - 1] == '/') out_dir[--n] = '\0';
    return 0;
}

char *gDPath(void) { return strdup(out_dir ? out_dir : ""); }

/* Start time (UTC arithmetic, no time zone) from the 12-character name; -1 if not valid. */
static time_t start_from_name(const char *name, char *kind)
{
    static const int mdays[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    char yy[3] = { 0 }, m[2] = { 0 }, nnnn[5] = { 0 }, *end;
    if (strlen(name) != 12 || strcasecmp(name + 8, ".dat") != 0) return -1;
    *kind = (char)toupper((unsigned char)name[0]);
    if (*kind != 'S' && *kind != 'T') return -1;
    memcpy(yy, name + 1, 2); memcpy(m, name + 3, 1); memcpy(nnnn, name + 4, 4);
    for (int i = 1; i < 8; i++) if (!isxdigit((unsigned char)name[i])) return -1;
    int year = 2000 + (int)strtol(yy, &end, 16), mon = (int)strtol(m, &end, 16);
    long min = strtol(nnnn, &end, 16);
    if (mon < 1 || mon > 12) return -1;
    int leap = (year % 4 == 0 && year % 100 != 0) || year % 400 == 0;
    int day = (int)(min / 1440) + 1;
    if (day > mdays[mon - 1] + (mon == 2 && leap)) return -1;
    struct tm t = { 0 };
    t.tm_year = year - 1900; t.tm_mon = mon - 1; t.tm_mday = day;
    t.tm_hour = (int)(min % 1440 / 60); t.tm_min = (int)(min % 60);
    return timegm(&t);
}

/* Reads the epochs: counts[i] >= 0, or -1 for no signal. Returns the number, or -1 if unreadable. */
static long read_epochs(const char *path, int **counts)
{
    FILE *f = fopen(path, "r");
    if (!f) return -1;
    char line[256];
    long n = 0, cap = 0;
    *counts = NULL;
    while (fgets(line, sizeof line, f)) {
        char *s = line, *e;
        if (n == 0 && (unsigned char)s[0] == 0xEF && (unsigned char)s[1] == 0xBB && (unsigned char)s[2] == 0xBF) s += 3;
        while (isspace((unsigned char)*s)) s++;
        for (e = s + strlen(s); e > s && isspace((unsigned char)e[-1]); ) *--e = '\0';
        if (!*s) continue;
        long v = -1;
        if (strcmp(s, "-") != 0) {
            v = strtol(s, &e, 10);
            if (!isdigit((unsigned char)*s) || *e) { fclose(f); free(*counts); *counts = NULL; return -1; }
            if (v > 100000) v = 100000;
        }
        if (n == cap) {
            int *p = realloc(*counts, (size_t)(cap = cap ? cap * 2 : 1024) * sizeof(int));
            if (!p) { fclose(f); free(*counts); *counts = NULL; return -1; }
            *counts = p;
        }
        (*counts)[n++] = (int)v;
    }
    fclose(f);
    return n;
}

static void put_date(FILE *f, const char *key, time_t t)
{
    struct tm g;
    gmtime_r(&t, &g);
    fprintf(f, "%s,%04d/%02d/%02d %02d:%02d:%02d\n", key, g.tm_year + 1900, g.tm_mon + 1,
            g.tm_mday, g.tm_hour, g.tm_min, g.tm_sec);
}

/* Epochs as minutes (x.5), and per-mille as a percentage with one decimal: locale-free. */
static void put_min(FILE *f, const char *key, long epochs) { fprintf(f, "%s,%ld%s\n", key, epochs / 2, epochs % 2 ? ".5" : ""); }
static void put_pct(FILE *f, const char *key, long count, long n) { long p = (1000 * count + n / 2) / n; fprintf(f, "%s,%ld.%ld\n", key, p / 10, p % 10); }

int Execute(const char *datPath)
{
    if (!datPath) return -1;
    if (!out_dir || !*out_dir) return -4;
    char *path = strdup(datPath), kind;
    to_slash(path);
    const char *name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
    time_t a01 = start_from_name(name, &kind);
    if (a01 == (time_t)-1) { free(path); return -1; }
    int *cnt;
    long n = read_epochs(path, &cnt);
    free(path);
    if (n < 0) return -2;

    /* Stage per epoch: no signal or >= 20 awake (4), 5-19 light (2), 1-4 REM (3), 0 deep (1). */
    char *stage = malloc((size_t)n + 1), *unexist = malloc((size_t)n + 1);
    long measured = 0, moved = 0, first_sleep = -1, first_deep = -1, last_measured = -1;
    long d[5] = { 0 };
    for (long i = 0; i < n; i++) {
        int c = cnt[i];
        int s = c < 0 || c >= 20 ? 4 : c >= 5 ? 2 : c >= 1 ? 3 : 1;
        stage[i] = (char)('0' + s);
        unexist[i] = c < 0 ? '1' : '0';
        d[s]++;
        if (c < 0) continue;
        measured++; last_measured = i;
        if (c > 0) moved++;
        if (s != 4 && first_sleep < 0) first_sleep = i;
        if (s == 1 && first_deep < 0) first_deep = i;
    }
    stage[n] = unexist[n] = '\0';
    free(cnt);
    if (measured == 0) { free(stage); free(unexist); return -3; }

    /* Sleep, and awakenings after sleep onset (runs of measured awake epochs before a later sleep). */
    long slept = measured - (d[4] - (n - measured)), waso = 0, wakes = 0, long_wakes = 0, run = 0;
    for (long i = first_sleep < 0 ? n : first_sleep; i <= last_measured; i++) {
        if (stage[i] == '4' && unexist[i] == '0') { run++; continue; }
        if (run > 0) { waso += run; wakes++; if (run >= 4) long_wakes++; }
        run = 0;
    }

    /* Scores -3..+3 (epochs: 2 per minute). */
    long deep_pc = 100 * d[1] / n, rem_pc = 100 * d[3] / n, awake_pc = 100 * d[4] / n;
    long sleep_min = slept / 2, latency_min = (first_sleep < 0 ? measured : first_sleep) / 2;
    int e03 = clamp((int)(deep_pc - 18) / 3, -3, 3);
    int e04 = clamp(3 - iabs((int)rem_pc - 22) / 4, -3, 3);
    int e05 = clamp(3 - iabs((int)sleep_min - 450) / 30, -3, 3);
    int e06 = clamp(3 - (int)(waso / 2) / 5, -3, 3);
    int sum = e03 + e04 + e05 + e06;
    int e02 = latency_min > 30 ? 11 : sleep_min < 240 ? 10 : sleep_min < 360 ? 9 : sleep_min > 540 ? 8
            : awake_pc > 20 ? 6 : sum <= -4 ? 7 : deep_pc >= 20 ? (waso < 20 ? 1 : 2) : deep_pc < 10 ? 5 : 3;

    char *out = malloc(strlen(out_dir) + 32);
    struct tm g;
    gmtime_r(&a01, &g);
    sprintf(out, "%s/%c%04d%02d%02d%02d%02d%02d.spd", out_dir, kind, g.tm_year + 1900, g.tm_mon + 1,
            g.tm_mday, g.tm_hour, g.tm_min, g.tm_sec);
    FILE *f = fopen(out, "w");
    free(out);
    if (!f) { free(stage); free(unexist); return -4; }
    put_date(f, "A01", a01);
    put_date(f, "A02", a01 + (time_t)n * 30);
    put_date(f, "A03", a01);
    put_date(f, "A04", a01 + (time_t)(last_measured + 1) * 30);
    fprintf(f, "B01,%d\n", clamp(70 + 5 * sum, 0, 100));
    put_min(f, "C01", measured);
    put_min(f, "C02", first_sleep < 0 ? measured : first_sleep);
    put_min(f, "C03", slept);
    put_min(f, "C04", measured);
    fprintf(f, "C05,%ld\n", (100 * slept + measured / 2) / measured);
    fprintf(f, "C08,%ld\nC09,%ld\nC10,0\n", wakes, long_wakes);
    put_min(f, "C11", first_deep < 0 || first_sleep < 0 ? 0 : first_deep - first_sleep);
    put_min(f, "D01", d[4]); put_pct(f, "D02", d[4], n);
    put_min(f, "D03", d[3]); put_pct(f, "D04", d[3], n);
    put_min(f, "D05", d[2]); put_pct(f, "D06", d[2], n);
    put_min(f, "D07", d[1]); put_pct(f, "D08", d[1], n);
    fprintf(f, "E01,%ld\nE02,%d\nE03,%d\nE04,%d\nE05,%d\nE06,%d\n", moved, e02, e03, e04, e05, e06);
    fprintf(f, "F01,90\nG01,0\nG02,0\nG03,0\n");
    fprintf(f, "STAGE,%s\nUNEXIST,%s\n", stage, unexist);
    free(stage); free(unexist);
    return fclose(f) == 0 ? 0 : -4;
}
