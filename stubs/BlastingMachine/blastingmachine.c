/* Stand-in for a blasting machine on a serial line (the TeldaRia, ZenneVia and Galmevo machines are devices, which
   aren't here). It makes a pseudo-terminal, links it under a serial-port name (e.g. /dev/ttyUSB9, which
   SerialPort.GetPortNames lists), answers a download as the protocol code of formTeldaRiaTimingExport,
   formZenneViaTimingExport and formGalmevoTimingExport expects, and after every session (port opened .. closed)
   writes what it received, decoded, to a JSON file.
   Usage: blastingmachine teldaria|zennevia|galmevo /dev/ttyUSB9 record.json
   Mono's SerialPort needs modem lines a pseudo-terminal lacks: start the program with serialline.c's shim. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <termios.h>
#include <unistd.h>

#define MAXDETS 20000

static int mFd;
static const char *mLink;
static FILE *mRec;
static int mComplete;

/* next byte from the program; -1 after ms without one, -2 once the program has closed the port */
static int rx(int ms)
{
    struct pollfd p = { mFd, POLLIN, 0 };
    unsigned char b;
    if (poll(&p, 1, ms) <= 0)
        return -1;
    if ((p.revents & POLLIN) && read(mFd, &b, 1) == 1)
        return b;
    return -2;
}

static void tx(const void *data, size_t n)
{
    if (write(mFd, data, n) < 0)
        perror("write");
}

static void txByte(unsigned char b)
{
    tx(&b, 1);
}

/* a JSON string of n bytes */
static void jstr(const unsigned char *s, int n)
{
    fputc('"', mRec);
    for (int i = 0; i < n; i++)
        if (s[i] >= 32 && s[i] < 127 && s[i] != '"' && s[i] != '\\')
            fputc(s[i], mRec);
        else
            fprintf(mRec, "\\u%04x", s[i]);
    fputc('"', mRec);
}

/* ---- TeldaRia: the machine asks (SYNC 'S' / 'V' / 'X'), the program ACKs and answers with 'T', 'W'.. and 'a'..
   packets: SYNC, command, length (2), data, additive checksum (2) of command..data, 16-bit values MSB first.
   The program sends every byte as two hex characters; the machine sends raw bytes. */
static int rxHex(int ms)
{
    char h[3] = { 0 };
    for (int i = 0; i < 2; i++)
    {
        int c = rx(ms);
        if (c < 0)
            return c;
        h[i] = (char)c;
    }
    char *end;
    long v = strtol(h, &end, 16);
    return *end ? -3 : (int)v;
}

static void teldaria(void)
{
    static const unsigned char request[3] = { 'S', 'V', 'X' }, answer[3] = { 'T', 'W', 'a' };
    static unsigned char pkt[4 + 65536 + 2];
    static int delay[MAXDETS], sequence[MAXDETS], firstIds[MAXDETS];
    static char hole[MAXDETS][5];
    int nDelays = 0, nHoles = 0, nSeq = 1;
    for (int r = 0; r < 3; r++)
    {
        int c;
        usleep(300000);
        do      /* ask until the program acknowledges */
        {
            unsigned char req[6] = { 0x16, request[r], 0, 0, 0, request[r] };
            tx(req, sizeof req);
            c = rxHex(3000);
            if (c == -2)
                return;
        } while (c != 0x06);
        for (;;)
        {
            c = rxHex(5000);
            if (c == -1 || c == -2)
                return;
            if (c != 0x16)
                continue;
            int n = 0, len = 4, sum = 0;
            pkt[n++] = 0x16;
            while (n < len + 2)
            {
                if ((c = rxHex(5000)) < 0)
                    return;
                pkt[n++] = (unsigned char)c;
                if (n == 4)
                    len = 4 + (pkt[2] << 8 | pkt[3]);
            }
            for (int i = 1; i < len; i++)
                sum += pkt[i];
            if ((sum & 0xFFFF) != (pkt[len] << 8 | pkt[len + 1]))
            {
                txByte(0x15);
                continue;
            }
            txByte(0x06);
            if (pkt[1] != answer[r])
                continue;
            if (pkt[1] == 'T')
            {
                fprintf(mRec, ",\n \"plan\": {\"time\": \"20%02d-%02d-%02d %02d:%02d:%02d\", \"detonatorCount\": %d}",
                        pkt[9], pkt[8], pkt[7], pkt[6], pkt[5], pkt[4], pkt[10] << 8 | pkt[11]);
                break;
            }
            if (len == 4)
                break;      /* the empty packet ends the detonators / hole descriptors */
            for (int i = 4; i < len;)
                if (pkt[i] & 0x80)     /* start of the next hookup sequence: 0x8000 | its first detonator id */
                {
                    if (pkt[1] == 'W' && nSeq < MAXDETS - 1)
                        firstIds[++nSeq] = (pkt[i] & 0x7F) << 8 | pkt[i + 1];
                    i += 2;
                }
                else if (pkt[1] == 'W' && nDelays < MAXDETS)
                {
                    sequence[nDelays] = nSeq;
                    delay[nDelays++] = pkt[i] << 8 | pkt[i + 1];
                    i += 2;
                }
                else if (pkt[1] == 'a' && nHoles < MAXDETS)
                {
                    memcpy(hole[nHoles++], pkt + i, 5);
                    i += 5;
                }
                else
                    i = len;
        }
    }
    mComplete = 1;
    fprintf(mRec, ",\n \"detonators\": [");
    for (int i = 0; i < nDelays || i < nHoles; i++)
    {
        fprintf(mRec, "%s\n  {\"sequence\": %d, \"delay\": %d, \"hole\": ", i ? "," : "", sequence[i], delay[i]);
        jstr((unsigned char *)hole[i], i < nHoles ? 5 : 0);
        fputc('}', mRec);
    }
    fprintf(mRec, "],\n \"sequenceFirstDetonatorIds\": {");
    for (int s = 2; s <= nSeq; s++)
        fprintf(mRec, "%s\"%d\": %d", s > 2 ? ", " : "", s, firstIds[s]);
    fputc('}', mRec);
}

/* ---- ZenneVia: one line "Position,Branch,DetNumber,Delay" CR per detonator, an empty line, then 0x1A */
static void zennevia(void)
{
    char line[128];
    int n = 0, count = 0, c;
    fprintf(mRec, ",\n \"detonators\": [");
    while ((c = rx(-1)) >= 0)
    {
        if (c == 0x1A)
            mComplete = 1;
        else if (c != '\r' && n < (int)sizeof line - 1)
            line[n++] = (char)c;
        else if (c == '\r' && n > 0)
        {
            int v[4];
            line[n] = 0;
            if (sscanf(line, "%d,%d,%d,%d", &v[0], &v[1], &v[2], &v[3]) == 4)
                fprintf(mRec, "%s\n  {\"position\": %d, \"branch\": %d, \"number\": %d, \"delay\": %d}",
                        count++ ? "," : "", v[0], v[1], v[2], v[3]);
            n = 0;
        }
    }
    fputc(']', mRec);
}

/* ---- Galmevo: ESC 'R' is answered 'S'; the mode 3 record (SOH, logger, mode, 0, count, 32-byte blast id, 9 bytes
   per detonator, CRC-16/XMODEM little endian) follows; ESC 'C' is answered '0' when the record was whole and its
   CRC right, else an error code (own choice: 0x01 bad CRC, 0x02 no whole record). */
static void galmevo(void)
{
    static unsigned char rec[37 + 255 * 9 + 2];
    int c, state = 2;
    while ((c = rx(-1)) >= 0)
    {
        if (c == 0x1B)
        {
            c = rx(1000);
            if (c == 'R')
                txByte('S');
            else if (c == 'C')
            {
                txByte(state == 0 ? '0' : state);
                mComplete = state == 0;
            }
        }
        else if (c == 0x01)
        {
            int n = 0, len = 37;
            rec[n++] = 0x01;
            while (n < len && (c = rx(2000)) >= 0)
            {
                rec[n++] = (unsigned char)c;
                if (n == 5)
                    len = 37 + rec[4] * 9 + 2;
            }
            if (n < len)
            {
                state = 2;
                continue;
            }
            unsigned short crc = 0;
            for (int i = 0; i < len - 2; i++)
            {
                crc ^= rec[i] << 8;
                for (int j = 0; j < 8; j++)
                    crc = crc & 0x8000 ? (crc << 1) ^ 0x1021 : crc << 1;
            }
            state = crc == (rec[len - 2] | rec[len - 1] << 8) ? 0 : 1;
            fprintf(mRec, ",\n \"logger\": %d, \"mode\": %d, \"count\": %d, \"crcOk\": %s, \"blastId\": ",
                    rec[1], rec[2], rec[4], state ? "false" : "true");
            jstr(rec + 5, 32);
            fprintf(mRec, ",\n \"detonators\": [");
            for (int i = 0; i < rec[4]; i++)
            {
                unsigned char *d = rec + 37 + i * 9;
                fprintf(mRec, "%s\n  {\"label\": ", i ? "," : "");
                jstr(d, 4);
                fprintf(mRec, ", \"hole\": %d, \"deck\": %d, \"delay\": %d}", d[4] | d[5] << 8, d[6], d[7] | d[8] << 8);
            }
            fputc(']', mRec);
        }
    }
}

static void stop(int sig)
{
    unlink(mLink);
    _exit(128 + sig);
}

int main(int argc, char **argv)
{
    void (*session)(void) = argc != 4 ? NULL : !strcmp(argv[1], "teldaria") ? teldaria
        : !strcmp(argv[1], "zennevia") ? zennevia : !strcmp(argv[1], "galmevo") ? galmevo : NULL;
    if (!session)
    {
        fprintf(stderr, "usage: %s teldaria|zennevia|galmevo /dev/ttyUSB9 record.json\n", argv[0]);
        return 2;
    }
    mLink = argv[2];
    setvbuf(stdout, NULL, _IOLBF, 0);
    mFd = posix_openpt(O_RDWR | O_NOCTTY);
    if (mFd < 0 || grantpt(mFd) || unlockpt(mFd))
    {
        perror("pseudo-terminal");
        return 1;
    }
    int slave = open(ptsname(mFd), O_RDWR | O_NOCTTY);  /* raw until the program sets its own line settings */
    struct termios t;
    tcgetattr(slave, &t);
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);
    close(slave);
    struct stat st;
    if (lstat(mLink, &st) == 0 && S_ISLNK(st.st_mode))    /* a link left by an earlier run; never a real device */
        unlink(mLink);
    if (symlink(ptsname(mFd), mLink))
    {
        perror(mLink);
        return 1;
    }
    signal(SIGINT, stop);
    signal(SIGTERM, stop);
    printf("%s blasting machine on %s (%s); records to %s\n", argv[1], mLink, ptsname(mFd), argv[3]);
    for (;;)
    {
        struct pollfd p = { mFd, POLLIN, 0 };
        while (poll(&p, 1, 0) >= 0 && p.revents == POLLHUP)    /* wait for the program to open the port */
            usleep(100000);
        printf("port opened\n");
        char *buf;
        size_t size;
        mRec = open_memstream(&buf, &size);
        mComplete = 0;
        fprintf(mRec, "{\"machine\": \"%s\"", argv[1]);
        session();
        while (rx(-1) != -2)
            ;
        fprintf(mRec, ",\n \"complete\": %s}\n", mComplete ? "true" : "false");
        fclose(mRec);
        FILE *f = fopen(argv[3], "w");
        if (f)
        {
            fwrite(buf, 1, size, f);
            fclose(f);
        }
        free(buf);
        printf("port closed; download %s; record written to %s\n", mComplete ? "complete" : "incomplete", argv[3]);
    }
}
