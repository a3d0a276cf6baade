/*
 * Stand-in for dxf32.dll, the closed Windows CAD parser that Led Layout's 文件 > 导入 loads. It
 * exports parseDXF(id, srcfile, data, binfile): it reads the DXF drawing srcfile and writes binfile
 * in the layout that CSystemTubeData.InputSetDataFromDxfFile reads. In the ENTITIES section each
 * LWPOLYLINE is one port's wiring and its vertices (group codes 10 and 20) are its lamps, one
 * drawing unit to a grid position, shifted so that the smallest x and y are 0. Ports fill
 * controllers 8 at a time. Built as a shared object named dxf32.dll next to Ledt.exe.
 */
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PORTS 8
#define MAX_LAMPS 1024
#define BLOCK 0x8000

typedef struct {
    int count;
    long x[MAX_LAMPS], y[MAX_LAMPS];
} Port;

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

static void put16(unsigned char *p, long v)
{
    p[0] = (unsigned char)(v >> 8);
    p[1] = (unsigned char)v;
}

static void put32(unsigned char *p, long v)
{
    put16(p, v >> 16);
    put16(p + 2, v);
}

/* Windows paths name folders with '\'. */
static void unix_path(const char *in, char *out, size_t n)
{
    snprintf(out, n, "%s", in);
    for (; *out; out++)
        if (*out == '\\')
            *out = '/';
}

int parseDXF(int id, const char *srcfile, unsigned char *data, const char *binfile)
{
    char path[4096], code[256], value[256];
    Port *ports = NULL;
    int nports = 0, in_entities = 0, in_poly = 0, ncontrol;
    long minx = 0, miny = 0, maxx = 0, maxy = 0, total = 0;
    unsigned char *bin;
    FILE *f;

    (void)id;
    (void)data;
    unix_path(srcfile, path, sizeof path);
    f = fopen(path, "r");
    if (!f)
        return -1;
    while (fgets(code, sizeof code, f) && fgets(value, sizeof value, f)) {
        int c = atoi(trim(code));
        char *v = trim(value);
        if (c == 0) {
            in_poly = in_entities && strcmp(v, "LWPOLYLINE") == 0;
            if (strcmp(v, "ENDSEC") == 0)
                in_entities = 0;
            if (in_poly) {
                ports = realloc(ports, (nports + 1) * sizeof(Port));
                ports[nports++].count = 0;
            }
        } else if (c == 2 && strcmp(v, "ENTITIES") == 0) {
            in_entities = 1;
        } else if (in_poly && c == 10 && ports[nports - 1].count < MAX_LAMPS) {
            Port *p = &ports[nports - 1];
            p->x[p->count] = lround(atof(v));
            p->y[p->count++] = 0;
        } else if (in_poly && c == 20 && ports[nports - 1].count > 0) {
            Port *p = &ports[nports - 1];
            p->y[p->count - 1] = lround(atof(v));
        }
    }
    fclose(f);

    for (int j = 0; j < nports; j++) {
        for (int k = 0; k < ports[j].count; k++) {
            if (total == 0 || ports[j].x[k] < minx) minx = ports[j].x[k];
            if (total == 0 || ports[j].y[k] < miny) miny = ports[j].y[k];
            if (total == 0 || ports[j].x[k] > maxx) maxx = ports[j].x[k];
            if (total == 0 || ports[j].y[k] > maxy) maxy = ports[j].y[k];
            total++;
        }
    }

    ncontrol = (nports + PORTS - 1) / PORTS;
    bin = calloc((size_t)BLOCK * (ncontrol + 1), 1);
    put16(bin + 0x102, ncontrol);
    put32(bin + 0x104, total);
    put16(bin + 0x200, 1);
    put16(bin + 0x204, 10 * (maxy - miny + 1));
    put16(bin + 0x206, 10 * (maxx - minx + 1));
    for (int i = 0; i < ncontrol; i++) {
        int most = 0;
        long lamps = 0;
        for (int j = 0; j < PORTS && i * PORTS + j < nports; j++) {
            Port *p = &ports[i * PORTS + j];
            if (p->count > most)
                most = p->count;
            for (int k = 0; k < p->count; k++) {
                unsigned char *lamp = bin + BLOCK + BLOCK * i + 32 * k + 4 * j;
                put16(lamp, 10 * (p->y[k] - miny) + 5);
                put16(lamp + 2, 10 * (p->x[k] - minx) + 5);
                lamps++;
            }
        }
        put16(bin + 0x1000 + 16 * i, PORTS);
        put16(bin + 0x1000 + 16 * i + 2, most);
        put16(bin + 0x1000 + 16 * i + 4, lamps);
    }

    unix_path(binfile, path, sizeof path);
    f = fopen(path, "wb");
    int written = f != NULL;
    if (f) {
        fwrite(bin, 1, (size_t)BLOCK * (ncontrol + 1), f);
        fclose(f);
    }
    free(bin);
    free(ports);
    return written ? 0 : -1;
}
