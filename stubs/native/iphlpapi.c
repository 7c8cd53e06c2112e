/*
 * Stand-in for the Windows system calls the code P/Invokes, which do not exist under Mono on Linux:
 * IPHLPAPI.dll SendARP and GetIpNetTable (answered from the system's ARP table, /proc/net/arp) and
 * Kernel32.dll Wow64EnableWow64FsRedirection (there is no WOW64 file system redirection here) and
 * GetDiskFreeSpaceEx (statvfs). Mapped to the DLL names by the dllmap entries in Selmeria.dll.config,
 * PackLibrary.dll.config and the program's TurboRoamingAnalyzer.exe.config.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <arpa/inet.h>
#include <net/if.h>
#include <sys/statvfs.h>

#define NO_ERROR 0
#define ERROR_BAD_NET_NAME 67
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_DATA 232
#define ERROR_OPEN_FAILED 110

#define MIB_IPNET_TYPE_INVALID 2
#define MIB_IPNET_TYPE_DYNAMIC 3
#define MIB_IPNET_TYPE_STATIC 4
#define ATF_COM 0x02
#define ATF_PERM 0x04

typedef struct {
    uint32_t dwIndex;
    uint32_t dwPhysAddrLen;
    uint8_t bPhysAddr[8];
    uint32_t dwAddr;
    uint32_t dwType;
} MIB_IPNETROW;

/* Reads the IPv4 ARP table into rows (malloc'd); returns the row count, or -1 if it cannot be read. */
static int read_arp_table(MIB_IPNETROW **rows)
{
    FILE *f = fopen("/proc/net/arp", "r");
    char line[256], ip[64], hw[64], mask[64], dev[64];
    unsigned int hwtype, flags, mac[6];
    int count = 0, size = 16;

    if (f == NULL)
        return -1;
    *rows = malloc(size * sizeof(MIB_IPNETROW));
    fgets(line, sizeof line, f); /* header */
    while (fgets(line, sizeof line, f) != NULL) {
        MIB_IPNETROW *row;
        int i;
        if (sscanf(line, "%63s 0x%x 0x%x %63s %63s %63s", ip, &hwtype, &flags, hw, mask, dev) != 6)
            continue;
        if (count == size)
            *rows = realloc(*rows, (size *= 2) * sizeof(MIB_IPNETROW));
        row = &(*rows)[count];
        memset(row, 0, sizeof *row);
        if (inet_pton(AF_INET, ip, &row->dwAddr) != 1)
            continue;
        row->dwIndex = if_nametoindex(dev);
        if (sscanf(hw, "%x:%x:%x:%x:%x:%x", &mac[0], &mac[1], &mac[2], &mac[3], &mac[4], &mac[5]) == 6) {
            row->dwPhysAddrLen = 6;
            for (i = 0; i < 6; i++)
                row->bPhysAddr[i] = (uint8_t)mac[i];
        }
        row->dwType = (flags & ATF_PERM) ? MIB_IPNET_TYPE_STATIC
                    : (flags & ATF_COM) ? MIB_IPNET_TYPE_DYNAMIC : MIB_IPNET_TYPE_INVALID;
        count++;
    }
    fclose(f);
    return count;
}

static int compare_rows(const void *a, const void *b)
{
    uint32_t x = ntohl(((const MIB_IPNETROW *)a)->dwAddr), y = ntohl(((const MIB_IPNETROW *)b)->dwAddr);
    return x < y ? -1 : x > y;
}

/* DestIP is in network byte order; the first six bytes of pMacAddr receive the hardware address of
 * a complete ARP entry. No entry: ERROR_BAD_NET_NAME, buffers untouched (no ARP request is sent). */
uint32_t SendARP(uint32_t DestIP, uint32_t SrcIP, void *pMacAddr, uint32_t *PhyAddrLen)
{
    MIB_IPNETROW *rows = NULL;
    int count = read_arp_table(&rows), i;
    uint32_t result = ERROR_BAD_NET_NAME;

    (void)SrcIP;
    if (pMacAddr == NULL || PhyAddrLen == NULL)
        result = ERROR_INVALID_PARAMETER;
    else if (*PhyAddrLen < 6)
        result = ERROR_BUFFER_OVERFLOW;
    else
        for (i = 0; i < count; i++)
            if (rows[i].dwAddr == DestIP && rows[i].dwType != MIB_IPNET_TYPE_INVALID) {
                memcpy(pMacAddr, rows[i].bPhysAddr, 6);
                *PhyAddrLen = 6;
                result = NO_ERROR;
                break;
            }
    free(rows);
    return result;
}

/* Fills a MIB_IPNETTABLE (DWORD dwNumEntries, then the rows); a missing or short buffer gets the
 * size it needs in *pdwSize and ERROR_INSUFFICIENT_BUFFER; an empty table gives ERROR_NO_DATA. */
uint32_t GetIpNetTable(void *pIpNetTable, uint32_t *pdwSize, int32_t bOrder)
{
    MIB_IPNETROW *rows = NULL;
    int count = read_arp_table(&rows);
    uint32_t needed, result = NO_ERROR;

    if (count < 0)
        return ERROR_OPEN_FAILED;
    needed = sizeof(uint32_t) + count * sizeof(MIB_IPNETROW);
    if (pdwSize == NULL)
        result = ERROR_INVALID_PARAMETER;
    else if (count == 0)
        result = ERROR_NO_DATA;
    else if (pIpNetTable == NULL || *pdwSize < needed) {
        *pdwSize = needed;
        result = ERROR_INSUFFICIENT_BUFFER;
    } else {
        if (bOrder)
            qsort(rows, count, sizeof(MIB_IPNETROW), compare_rows);
        *(uint32_t *)pIpNetTable = count;
        memcpy((uint8_t *)pIpNetTable + sizeof(uint32_t), rows, count * sizeof(MIB_IPNETROW));
    }
    free(rows);
    return result;
}

/* Nothing is redirected on this system, so the requested state already holds. */
int32_t Wow64EnableWow64FsRedirection(int32_t Wow64FsEnableRedirection)
{
    (void)Wow64FsEnableRedirection;
    return 1;
}

/*
 * Free space of the file system holding the directory. A path that is not there, such as the
 * Windows drive root "/wo:\" the program makes of a Linux path, is cut back to its nearest
 * existing parent. Returns 0 when not even "/" can be read.
 */
int32_t GetDiskFreeSpaceEx(const char *lpDirectoryName, uint64_t *lpFreeBytesAvailable,
                           uint64_t *lpTotalNumberOfBytes, uint64_t *lpTotalNumberOfFreeBytes)
{
    char path[4096];
    struct statvfs st;
    snprintf(path, sizeof path, "%s", lpDirectoryName != NULL && lpDirectoryName[0] != '\0' ? lpDirectoryName : "/");
    while (statvfs(path, &st) != 0) {
        char *slash = strrchr(path, '/');
        if (strcmp(path, "/") == 0)
            return 0;
        if (slash == NULL || slash == path)
            strcpy(path, "/");
        else
            *slash = '\0';
    }
    if (lpFreeBytesAvailable != NULL)
        *lpFreeBytesAvailable = (uint64_t)st.f_bavail * st.f_frsize;
    if (lpTotalNumberOfBytes != NULL)
        *lpTotalNumberOfBytes = (uint64_t)st.f_blocks * st.f_frsize;
    if (lpTotalNumberOfFreeBytes != NULL)
        *lpTotalNumberOfFreeBytes = (uint64_t)st.f_bfree * st.f_frsize;
    return 1;
}
