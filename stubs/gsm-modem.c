/* Stand-in for the GSM modem (a device) on the far end of SMSGuard's com1 pseudo-terminal. It
 * answers OK to each AT command ended by '\r'; each line read from its standard input is an
 * incoming SMS text: it is stored under the next index and announced with +CMTI: "SM",n.
 * AT+CMGR=n answers with a +CMGR: header line, the stored text and OK; AT+CMGD=1,4 empties the
 * store. Usage: gsm-modem PORT < sms-lines
 * Build: cc -o gsm-modem gsm-modem.c */
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/select.h>
#include <unistd.h>

#define MAX_SMS 64

static char *store[MAX_SMS + 1];
static int count;

static void say(int port, const char *text)
{
    if (write(port, text, strlen(text)) < 0) perror("gsm-modem: write");
}

static void command(int port, const char *cmd)
{
    char reply[1200];
    int n;
    fprintf(stderr, "gsm-modem: %s\n", cmd);
    if (sscanf(cmd, "AT+CMGR=%d", &n) == 1 && n >= 1 && n <= count && store[n]) {
        snprintf(reply, sizeof reply, "\r\n+CMGR: \"REC UNREAD\",\"+10000000000\",,\"26/01/01,00:00:00+00\"\r\n%s\r\n\r\nOK\r\n", store[n]);
        say(port, reply);
        return;
    }
    if (strcmp(cmd, "AT+CMGD=1,4") == 0) {
        for (n = 1; n <= count; n++) free(store[n]);
        count = 0;
    }
    say(port, "\r\nOK\r\n");
}

int main(int argc, char **argv)
{
    char cmd[256], line[1024], notice[64];
    size_t len = 0;
    int port, in = 1;
    setvbuf(stdin, NULL, _IONBF, 0);
    if (argc != 2) {
        fprintf(stderr, "usage: gsm-modem PORT < sms-lines\n");
        return 2;
    }
    port = open(argv[1], O_RDWR | O_NOCTTY);
    if (port < 0) {
        perror(argv[1]);
        return 1;
    }
    for (;;) {
        fd_set fds;
        FD_ZERO(&fds);
        FD_SET(port, &fds);
        if (in) FD_SET(0, &fds);
        if (select(port + 1, &fds, NULL, NULL, NULL) < 0) return 1;
        if (FD_ISSET(port, &fds)) {
            char c;
            if (read(port, &c, 1) <= 0) return 0;
            if (c == '\r') {
                cmd[len] = 0;
                if (len > 0) command(port, cmd);
                len = 0;
            } else if (c != '\n' && len < sizeof cmd - 1) {
                cmd[len++] = c;
            }
        }
        if (in && FD_ISSET(0, &fds)) {
            if (!fgets(line, sizeof line, stdin)) {
                in = 0;
                continue;
            }
            line[strcspn(line, "\r\n")] = 0;
            if (count == MAX_SMS) continue;
            store[++count] = strdup(line);
            snprintf(notice, sizeof notice, "\r\n+CMTI: \"SM\",%d\r\n", count);
            say(port, notice);
        }
    }
}
