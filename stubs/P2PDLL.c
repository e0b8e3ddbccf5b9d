/* Stand-in for P2PDLL.dll, the recorders' native peer-discovery library, which can't be had here.
 * Built by gcc into libP2PDLL.so beside RemoteDisplayClient.exe, which Mono loads for "P2PDLL.dll".
 * Only the four functions that LocatePeersDlg calls, cdecl, as its DllImports marshal them. It asks
 * the recorders on this machine's loopback network over UDP (see p2p_protocol.h) from a socket bound
 * to the adapter address, and never sends outside 127.0.0.0/8. */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>
#include "p2p_protocol.h"

#define ANSWER_WAIT_MS 1000

/* The layout of LocatePeersDlg.PeerDetails: 99 bytes of ANSI text and a TLS flag. */
typedef struct {
    char model[32];
    char ip[22];
    char series[22];
    char fw[22];
    unsigned char tls;
} PeerDetails;

static int initialized;

void InitializePeerDLL(void)
{
    initialized = 1;
}

void UnInitializePeerDLL(void)
{
    initialized = 0;
}

static long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000L + ts.tv_nsec / 1000000L;
}

/* Sends the query to one loopback host, or to all of them when only is 0, and fills one record a
 * recorder that answers within ANSWER_WAIT_MS, up to capacity. Returns how many were filled. */
static int ask_recorders(PeerDetails **peers, int capacity, const char *adapter, int set, in_addr_t only)
{
    struct sockaddr_in local = { .sin_family = AF_INET }, to = { .sin_family = AF_INET, .sin_port = htons(P2P_PORT) };
    char query[32], answer[256];
    int filled = 0, fd;
    long deadline;

    if (!initialized || capacity <= 0 || adapter == NULL || inet_pton(AF_INET, adapter, &local.sin_addr) != 1)
        return 0;
    fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0)
        return 0;
    if (bind(fd, (struct sockaddr *)&local, sizeof local) != 0) {
        close(fd);
        return 0;
    }
    snprintf(query, sizeof query, P2P_QUERY, set);
    for (int host = P2P_FIRST_HOST; host <= P2P_LAST_HOST; host++) {
        to.sin_addr.s_addr = htonl((127u << 24) | (unsigned)host);
        if (only == 0 || only == to.sin_addr.s_addr)
            sendto(fd, query, strlen(query), 0, (struct sockaddr *)&to, sizeof to);
    }
    deadline = now_ms() + ANSWER_WAIT_MS;
    while (filled < capacity && now_ms() < deadline) {
        struct pollfd pfd = { .fd = fd, .events = POLLIN };
        struct sockaddr_in from;
        socklen_t fromlen = sizeof from;
        PeerDetails *peer = peers[filled];
        ssize_t n;

        if (poll(&pfd, 1, (int)(deadline - now_ms())) <= 0)
            break;
        n = recvfrom(fd, answer, sizeof answer - 1, 0, (struct sockaddr *)&from, &fromlen);
        if (n <= 0)
            continue;
        answer[n] = '\0';
        memset(peer, 0, sizeof *peer);
        if (sscanf(answer, P2P_ANSWER, peer->model, peer->series, peer->fw, &peer->tls) != 4)
            continue;
        inet_ntop(AF_INET, &from.sin_addr, peer->ip, sizeof peer->ip);
        filled++;
    }
    close(fd);
    return filled;
}

void GetPeerList(PeerDetails **peers, const char *adapterAddress, int setNumber, int *count, int *peerPresent)
{
    *count = ask_recorders(peers, *count, adapterAddress, setNumber, 0);
    *peerPresent = *count > 0;
}

unsigned char getRecorderDetails(PeerDetails **peers, const char *adapterAddress, int setNumber, int *count, int *peerPresent, const char *manualIp)
{
    struct in_addr address;
    int capacity = *count > 0 ? 1 : 0;

    *count = 0;
    if (manualIp != NULL && inet_pton(AF_INET, manualIp, &address) == 1 && (ntohl(address.s_addr) >> 24) == 127)
        *count = ask_recorders(peers, capacity, adapterAddress, setNumber, address.s_addr);
    *peerPresent = *count > 0;
    return *count > 0 ? peers[0]->tls : 0;
}
