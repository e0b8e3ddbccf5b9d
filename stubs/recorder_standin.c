/* Stand-in for a networked recorder (a device): it answers the peer-discovery queries of the P2PDLL
 * replacement (see p2p_protocol.h) for its set number, on its loopback address, until it is stopped.
 * Usage: recorder-standin ADDRESS SET_NUMBER MODEL NETWORK_ID FIRMWARE TLS_FLAG */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include "p2p_protocol.h"

int main(int argc, char **argv)
{
    struct sockaddr_in self = { .sin_family = AF_INET, .sin_port = htons(P2P_PORT) };
    char expected[32], answer[256], query[64];
    int fd;

    if (argc != 7 || inet_pton(AF_INET, argv[1], &self.sin_addr) != 1) {
        fprintf(stderr, "usage: %s ADDRESS SET_NUMBER MODEL NETWORK_ID FIRMWARE TLS_FLAG\n", argv[0]);
        return 2;
    }
    fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0 || bind(fd, (struct sockaddr *)&self, sizeof self) != 0) {
        perror("recorder-standin: bind");
        return 1;
    }
    snprintf(expected, sizeof expected, P2P_QUERY, atoi(argv[2]));
    snprintf(answer, sizeof answer, "P2P!\n%s\n%s\n%s\n%d", argv[3], argv[4], argv[5], atoi(argv[6]));
    for (;;) {
        struct sockaddr_in from;
        socklen_t fromlen = sizeof from;
        ssize_t n = recvfrom(fd, query, sizeof query - 1, 0, (struct sockaddr *)&from, &fromlen);

        if (n <= 0)
            continue;
        query[n] = '\0';
        if (strcmp(query, expected) == 0)
            sendto(fd, answer, strlen(answer), 0, (struct sockaddr *)&from, fromlen);
    }
}
