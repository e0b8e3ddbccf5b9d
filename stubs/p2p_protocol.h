/* The peer-discovery exchange shared by the P2PDLL replacement and the recorder stand-in (both
 * stand-ins, in stubs/): a query "P2P? <set number>" sent over UDP to a recorder's address on
 * P2P_PORT, answered only by a recorder of that set number with
 * "P2P!\n<model>\n<network ID>\n<firmware>\n<TLS flag>". Recorders live on this machine's loopback
 * network, 127.0.0.2 to 127.0.0.254. */
#ifndef P2P_PROTOCOL_H
#define P2P_PROTOCOL_H

#define P2P_PORT 47600
#define P2P_QUERY "P2P? %d"
#define P2P_ANSWER "P2P!\n%31[^\n]\n%21[^\n]\n%21[^\n]\n%hhu"
#define P2P_FIRST_HOST 2
#define P2P_LAST_HOST 254

#endif
