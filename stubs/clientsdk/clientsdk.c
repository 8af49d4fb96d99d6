/*
 * Stand-in for libclientsdk.dll, the Th camera vendor's native SDK, and for the camera behind it.
 * Only the functions that ThSdk's callers use. No network is used: the camera "sees" the plates
 * listed, comma-separated, in the environment variable CAMERA_PLATES, and prints what it receives
 * (barrier, white list, serial bytes) as one line on standard output, prefixed [clientsdk].
 * It keeps the white list it was sent, and refuses a login without a user name.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int (*NETMSG_PROCESS)(void *handle, int msgtype, void *msg, int len, void *context);

enum { msg_connect_error = 0, msg_plate_infor = 1 };

/* Laid out as ThSdk.plat_infor declares it. */
typedef struct {
    char m_cPlatNum[24];
    char m_cPlatecolor[16];
    int m_iPlateColorValue;
    int m_iPlateColorType;
    int m_iPlaterealty;
    int m_iPlatetype;
    int m_iPlateDirection;
    char m_cTime[32];
    int m_iRegType;
    uint32_t m_u32ID;
    int m_tRect[4];
    uint32_t m_u32PicLen;
    char m_cPicPath[64];
} plat_infor;

typedef struct {
    char m_cPlatNum[24];
    char m_cActiveTime[32];
} white_infor;

typedef struct {
    char ip[64];
    NETMSG_PROCESS callback;
    void *context;
    int active;     /* logged in and reporting */
    int pending;    /* reporting threads still running */
    int next_plate; /* the plate the next trigger reports */
    uint32_t next_id;
    pthread_t reporter;
    int has_reporter;
    white_infor *white; /* the white list last set */
    uint32_t white_count;
} session_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initialised;

static void say(const char *format, const char *text)
{
    printf("[clientsdk] ");
    printf(format, text);
    printf("\n");
    fflush(stdout);
}

/* The n-th plate of CAMERA_PLATES, or 0 past the end; count gets the number of plates. */
static int plate_at(int n, char *plate, size_t size, int *count)
{
    const char *list = getenv("CAMERA_PLATES");
    int i = 0, found = 0;
    while (list && *list) {
        size_t len = strcspn(list, ",");
        if (i == n) {
            snprintf(plate, size, "%.*s", (int)len, list);
            found = 1;
        }
        i++;
        list += len;
        if (*list == ',')
            list++;
    }
    if (count)
        *count = i;
    return found;
}

static int is_active(session_t *s)
{
    pthread_mutex_lock(&lock);
    int active = s->active;
    pthread_mutex_unlock(&lock);
    return active;
}

static void report(session_t *s, const char *plate, int regtype)
{
    plat_infor info;
    memset(&info, 0, sizeof info);
    strncpy(info.m_cPlatNum, plate, sizeof info.m_cPlatNum - 1);
    strcpy(info.m_cPlatecolor, "blue");
    info.m_iPlateColorValue = 1;
    info.m_iPlaterealty = 95;
    info.m_iPlateDirection = 1;
    info.m_iRegType = regtype;
    info.m_u32ID = ++s->next_id;
    info.m_tRect[0] = 100;
    info.m_tRect[1] = 200;
    info.m_tRect[2] = 260;
    info.m_tRect[3] = 240;
    if (is_active(s) && s->callback)
        s->callback(s, msg_plate_infor, &info, (int)sizeof info, s->context);
}

static void leave(session_t *s)
{
    pthread_mutex_lock(&lock);
    s->pending--;
    pthread_mutex_unlock(&lock);
}

/* Reports each plate the camera sees once, as a realtime result, from half a second after login. */
static void *report_seen(void *arg)
{
    session_t *s = arg;
    char plate[64];
    usleep(500000);
    for (int i = 0; is_active(s) && plate_at(i, plate, sizeof plate, NULL); i++)
        report(s, plate, 1);
    leave(s);
    return NULL;
}

/* Reports the next plate, round the list, as a forced result shortly after the trigger. */
static void *report_forced(void *arg)
{
    session_t *s = arg;
    char plate[64];
    int count;
    usleep(100000);
    plate_at(0, plate, sizeof plate, &count);
    if (count > 0 && plate_at(s->next_plate++ % count, plate, sizeof plate, NULL))
        report(s, plate, 2);
    leave(s);
    return NULL;
}

static int start(session_t *s, void *(*run)(void *), pthread_t *thread)
{
    pthread_t t;
    pthread_mutex_lock(&lock);
    s->pending++;
    pthread_mutex_unlock(&lock);
    if (pthread_create(&t, NULL, run, s) != 0) {
        leave(s);
        return -1;
    }
    if (thread)
        *thread = t;
    else
        pthread_detach(t);
    return 0;
}

int NetClientSdkInit(int iNvsNum)
{
    (void)iNvsNum;
    initialised = 1;
    return 0;
}

int NetClientSdkUnInit(void)
{
    initialised = 0;
    return 0;
}

void *NetClientConnectNvs(const char *cNvsIp, uint16_t u16Port, int iIsReconnect, int iIsOffLineCheck)
{
    (void)u16Port, (void)iIsReconnect, (void)iIsOffLineCheck;
    if (!initialised || !cNvsIp || !*cNvsIp)
        return NULL;
    session_t *s = calloc(1, sizeof *s);
    if (s)
        snprintf(s->ip, sizeof s->ip, "%s", cNvsIp);
    return s;
}

int NetClientLoginNvs(void *handle, const char *pUserName, const char *pUserPasswd, NETMSG_PROCESS callback, void *pContext)
{
    (void)pUserPasswd;
    session_t *s = handle;
    if (!s || s->active || !pUserName || !*pUserName)
        return -1;
    s->callback = callback;
    s->context = pContext;
    s->active = 1;
    s->has_reporter = start(s, report_seen, &s->reporter) == 0;
    return 0;
}

int NetClientLogoutNvs(void *handle)
{
    session_t *s = handle;
    if (!s)
        return -1;
    pthread_mutex_lock(&lock);
    s->active = 0;
    pthread_mutex_unlock(&lock);
    if (s->has_reporter && pthread_join(s->reporter, NULL) == 0)
        s->has_reporter = 0;
    return 0;
}

int NetClientDisconnectNvs(void *handle)
{
    session_t *s = handle;
    if (!s)
        return -1;
    NetClientLogoutNvs(s);
    for (;;) {
        pthread_mutex_lock(&lock);
        int pending = s->pending;
        pthread_mutex_unlock(&lock);
        if (pending == 0)
            break;
        usleep(10000);
    }
    free(s->white);
    free(s);
    return 0;
}

int NetClientOpenStreamEx(void *handle, int nChannel, int nStream, int nSreamType, void *fun, int pContext, void *hWnd, int nBufPoolSize)
{
    (void)nChannel, (void)nStream, (void)nSreamType, (void)fun, (void)pContext, (void)nBufPoolSize;
    session_t *s = handle;
    if (!s || !hWnd)
        return -1;
    printf("[clientsdk] stream of %s opened in window %p\n", s->ip, hWnd);
    fflush(stdout);
    return 0;
}

int NetClientCloseStream(void *handle, int nChannel, int nStream)
{
    (void)nChannel, (void)nStream;
    return handle ? 0 : -1;
}

int NetClientTriggerPlat(void *handle)
{
    session_t *s = handle;
    if (!s || !is_active(s))
        return -1;
    return start(s, report_forced, NULL);
}

/* Fills the buffer with a blank 8x8 grey JPEG, padded by a comment to the size of a real picture. */
int NetClientSnap(void *handle, int nChannel, int nStream, unsigned char *pSnapBuf, uint32_t *pu32SnapLen)
{
    (void)nChannel, (void)nStream;
    static const unsigned char head[] = { 0xFF, 0xD8, 0xFF, 0xDB, 0x00, 0x43, 0x00 };
    static const unsigned char tail[] = {
        0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x08, 0x00, 0x08, 0x01, 0x01, 0x11, 0x00,
        0xFF, 0xC4, 0x00, 0x14, 0x00, 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x00,
        0xFF, 0xC4, 0x00, 0x14, 0x10, 0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x00,
        0xFF, 0xDA, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3F, 0x00, 0x3F, 0xFF, 0xD9
    };
    enum { comment = 20000 };
    uint32_t size = 2 + 4 + comment + sizeof head - 2 + 64 + sizeof tail;
    if (!handle || !pSnapBuf || !pu32SnapLen || *pu32SnapLen < size)
        return -1;
    unsigned char *p = pSnapBuf;
    memcpy(p, head, 2);
    p += 2;
    *p++ = 0xFF, *p++ = 0xFE, *p++ = (comment + 2) >> 8, *p++ = (comment + 2) & 0xFF;
    memset(p, ' ', comment);
    p += comment;
    memcpy(p, head + 2, sizeof head - 2);
    p += sizeof head - 2;
    memset(p, 1, 64);
    memcpy(p + 64, tail, sizeof tail);
    *pu32SnapLen = size;
    return 0;
}

int NetClientOpenBarrier(void *handle)
{
    session_t *s = handle;
    if (!s)
        return -1;
    say("barrier open on %s", s->ip);
    return 0;
}

int NetClientCloseBarrier(void *handle)
{
    session_t *s = handle;
    if (!s)
        return -1;
    say("barrier close on %s", s->ip);
    return 0;
}

int NetClientSetWhiteList(void *handle, const white_infor *pWhiteList, uint32_t u32ListNum)
{
    session_t *s = handle;
    if (!s || (u32ListNum > 0 && !pWhiteList))
        return -1;
    char line[4096];
    int n = snprintf(line, sizeof line, "white list on %s, %u entries", s->ip, u32ListNum);
    for (uint32_t i = 0; i < u32ListNum && n < (int)sizeof line; i++)
        n += snprintf(line + n, sizeof line - n, "; %.24s until %.32s", pWhiteList[i].m_cPlatNum, pWhiteList[i].m_cActiveTime);
    say("%s", line);
    white_infor *copy = malloc(u32ListNum * sizeof *copy + 1);
    if (!copy)
        return -1;
    if (u32ListNum > 0)
        memcpy(copy, pWhiteList, u32ListNum * sizeof *copy);
    free(s->white);
    s->white = copy;
    s->white_count = u32ListNum;
    return 0;
}

/* Copies at most *pu32MaxNum entries of the list last set, and gives their count there. */
int NetClientGetWhiteList(void *handle, white_infor *pWhiteList, uint32_t *pu32MaxNum)
{
    session_t *s = handle;
    if (!s || !pu32MaxNum || (*pu32MaxNum > 0 && !pWhiteList))
        return -1;
    if (*pu32MaxNum > s->white_count)
        *pu32MaxNum = s->white_count;
    if (*pu32MaxNum > 0)
        memcpy(pWhiteList, s->white, *pu32MaxNum * sizeof *pWhiteList);
    return 0;
}

int NetClientSndComData(void *handle, uint32_t u32ComNum, const unsigned char *pData, uint32_t u32DataLen)
{
    session_t *s = handle;
    if (!s || (u32DataLen > 0 && !pData))
        return -1;
    char line[4096];
    int n = snprintf(line, sizeof line, "serial %u on %s:", u32ComNum, s->ip);
    for (uint32_t i = 0; i < u32DataLen && n < (int)sizeof line - 3; i++)
        n += snprintf(line + n, sizeof line - n, " %02x", pData[i]);
    say("%s", line);
    return 0;
}
