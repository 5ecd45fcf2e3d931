/*
 * Stand-in for Windows' iphlpapi.dll on Linux: only SendARP, the one function the library
 * imports. Built by stubs/iphlpapi.targets as libiphlpapi.dll.so, the name under which .NET
 * on Linux loads DllImport("iphlpapi.dll").
 *
 * Like the Windows call it resolves the address: it reads the kernel's ARP table
 * (/proc/net/arp) and, where the table has no complete entry yet, sends one UDP datagram to
 * the address so that the kernel asks for it, then looks again for about a second.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define ERROR_BAD_NET_NAME 67
#define ATF_COM 0x2 /* complete entry */

/* Copies the MAC of a complete ARP entry for ip into mac; returns 1 where found. */
static int find_arp_entry(const char *ip, unsigned char mac[6])
{
    char line[256], address[64], hwaddress[64];
    unsigned int type, flags, m[6];
    int found = 0;
    FILE *arp = fopen("/proc/net/arp", "r");
    if (arp == NULL)
        return 0;
    if (fgets(line, sizeof line, arp) == NULL) { /* heading */
        fclose(arp);
        return 0;
    }
    while (!found && fgets(line, sizeof line, arp) != NULL) {
        if (sscanf(line, "%63s %x %x %63s", address, &type, &flags, hwaddress) == 4
            && strcmp(address, ip) == 0 && (flags & ATF_COM)
            && sscanf(hwaddress, "%x:%x:%x:%x:%x:%x", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) == 6) {
            for (int i = 0; i < 6; i++)
                mac[i] = (unsigned char)m[i];
            found = 1;
        }
    }
    fclose(arp);
    return found;
}

/* destIp holds the IPv4 address in network byte order; srcIp is not used. */
int SendARP(unsigned int destIp, unsigned int srcIp, void *macAddr, unsigned int *macLen)
{
    struct in_addr in = { .s_addr = destIp };
    char ip[INET_ADDRSTRLEN];
    unsigned char mac[6];
    (void)srcIp;

    inet_ntop(AF_INET, &in, ip, sizeof ip);
    int found = find_arp_entry(ip, mac);
    if (!found) {
        int sock = socket(AF_INET, SOCK_DGRAM, 0);
        if (sock >= 0) {
            struct sockaddr_in discard = { .sin_family = AF_INET, .sin_port = htons(9), .sin_addr = in };
            sendto(sock, "", 0, 0, (struct sockaddr *)&discard, sizeof discard);
            close(sock);
        }
        for (int tries = 0; !found && tries < 20; tries++) {
            usleep(50000);
            found = find_arp_entry(ip, mac);
        }
    }
    if (!found)
        return ERROR_BAD_NET_NAME;
    memcpy(macAddr, mac, 6);
    *macLen = 6;
    return 0;
}
