/*
 * Stand-in for the jASR native library (the JT / 捷通 speech recognition engine client).
 * jASR_Init("host:port") connects to the engine service and fails when nothing answers there.
 * Recognition computes its text from the audio it is fed (16-bit PCM): a run of non-zero samples is
 * one sentence whose text is the low bytes of the samples (UTF-8), a zero sample is silence and ends
 * the sentence. A finished sentence sets bit 2 of the stream status and is fetched by
 * jASR_GetRecogResult with its start time in milliseconds (16 kHz).
 * Session handles point into the engine's own table; jASR_SessionStop releases them.
 */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <unistd.h>
#include <fcntl.h>
#include <poll.h>
#include <netdb.h>
#include <sys/socket.h>

enum { ERR_NONE = 0, ERR_ALREADY_INIT = 1, ERR_NOT_INIT = 2, ERR_ACTIVE_SESSION_EXIST = 3,
       ERR_CONNECT_FAILED = 4, ERR_INVALID_PARAM = 5, ERR_NO_RESULT = 6 };

#define MAX_TEXT 4096
#define MAX_PENDING 16
#define MAX_SESSIONS 8

typedef struct { char *pszText; } Sentence;
typedef struct { int nStartTime; Sentence *pSentenceResults; } Segment;
typedef struct { Segment *pSegmentList; } RecogResult;

typedef struct {
    int active;
    long samples;
    int inVoice;
    int startMs;
    int length;
    char text[MAX_TEXT];
    int pendingCount;
    int pendingStart[MAX_PENDING];
    char *pendingText[MAX_PENDING];
} Session;

static Session g_table[MAX_SESSIONS];
static int g_init = 0;
static int g_sessions = 0;

static int can_connect(const char *address)
{
    char host[256];
    const char *colon = strrchr(address, ':');
    if (colon == NULL || colon == address || (size_t)(colon - address) >= sizeof(host)) return 0;
    memcpy(host, address, colon - address);
    host[colon - address] = 0;
    struct addrinfo hints, *res = NULL;
    memset(&hints, 0, sizeof(hints));
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, colon + 1, &hints, &res) != 0 || res == NULL) return 0;
    int ok = 0;
    int fd = socket(res->ai_family, res->ai_socktype, res->ai_protocol);
    if (fd >= 0) {
        fcntl(fd, F_SETFL, O_NONBLOCK);
        if (connect(fd, res->ai_addr, res->ai_addrlen) == 0) {
            ok = 1;
        } else {
            struct pollfd p = { fd, POLLOUT, 0 };
            int err = 0;
            socklen_t len = sizeof(err);
            if (poll(&p, 1, 3000) == 1 && getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) == 0 && err == 0) ok = 1;
        }
        close(fd);
    }
    freeaddrinfo(res);
    return ok;
}

int jASR_Init(const char *address)
{
    if (g_init) return ERR_ALREADY_INIT;
    if (address == NULL || !can_connect(address)) return ERR_CONNECT_FAILED;
    g_init = 1;
    return ERR_NONE;
}

int jASR_End(void)
{
    if (!g_init) return ERR_NOT_INIT;
    if (g_sessions > 0) return ERR_ACTIVE_SESSION_EXIST;
    g_init = 0;
    return ERR_NONE;
}

int jASR_SessionStart(const char *capabilityName, void **session)
{
    if (!g_init) return ERR_NOT_INIT;
    if (session == NULL || capabilityName == NULL) return ERR_INVALID_PARAM;
    Session *s = NULL;
    for (int i = 0; i < MAX_SESSIONS && s == NULL; i++) if (!g_table[i].active) s = &g_table[i];
    if (s == NULL) return ERR_ACTIVE_SESSION_EXIST;
    memset(s, 0, sizeof(Session));
    s->active = 1;
    g_sessions++;
    *session = s;
    return ERR_NONE;
}

int jASR_SetParam(void *session, int key, void *value)
{
    Session *s = (Session *)session;
    if (s == NULL || !s->active || key < 0 || key > 4) return ERR_INVALID_PARAM;
    return ERR_NONE;
}

static void end_sentence(Session *s)
{
    if (s->inVoice && s->length > 0 && s->pendingCount < MAX_PENDING) {
        char *text = (char *)malloc(s->length + 1);
        memcpy(text, s->text, s->length);
        text[s->length] = 0;
        s->pendingStart[s->pendingCount] = s->startMs;
        s->pendingText[s->pendingCount++] = text;
    }
    s->inVoice = 0;
    s->length = 0;
}

int jASR_RecognizeStream(void *session, const unsigned char *data, int length, int dataOver, int *status)
{
    Session *s = (Session *)session;
    if (s == NULL || !s->active || (data == NULL && length > 0)) return ERR_INVALID_PARAM;
    for (int i = 0; i + 1 < length; i += 2, s->samples++) {
        short v = (short)(data[i] | (data[i + 1] << 8));
        if (v == 0) {
            end_sentence(s);
        } else {
            if (!s->inVoice) {
                s->inVoice = 1;
                s->startMs = (int)(s->samples / 16);
            }
            if (s->length < MAX_TEXT) s->text[s->length++] = (char)(v & 0xFF);
        }
    }
    if (dataOver) end_sentence(s);
    if (status != NULL) *status = s->pendingCount > 0 ? 2 : 0;
    return ERR_NONE;
}

int jASR_GetRecogResult(void *session, void **result)
{
    Session *s = (Session *)session;
    if (s == NULL || !s->active || result == NULL) return ERR_INVALID_PARAM;
    if (s->pendingCount == 0) return ERR_NO_RESULT;
    char *text = s->pendingText[0];
    size_t len = strlen(text);
    /* one block: result, segment, sentence, then the UTF-8 text with NUL padding */
    char *block = (char *)calloc(1, sizeof(RecogResult) + sizeof(Segment) + sizeof(Sentence) + len + 4);
    RecogResult *r = (RecogResult *)block;
    Segment *seg = (Segment *)(block + sizeof(RecogResult));
    Sentence *sen = (Sentence *)(block + sizeof(RecogResult) + sizeof(Segment));
    sen->pszText = block + sizeof(RecogResult) + sizeof(Segment) + sizeof(Sentence);
    memcpy(sen->pszText, text, len);
    seg->nStartTime = s->pendingStart[0];
    seg->pSentenceResults = sen;
    r->pSegmentList = seg;
    free(text);
    s->pendingCount--;
    memmove(s->pendingText, s->pendingText + 1, s->pendingCount * sizeof(char *));
    memmove(s->pendingStart, s->pendingStart + 1, s->pendingCount * sizeof(int));
    *result = r;
    return ERR_NONE;
}

int jASR_FreeRecogResult(void *session, void **result)
{
    if (result == NULL) return ERR_INVALID_PARAM;
    free(*result);
    *result = NULL;
    return ERR_NONE;
}

int jASR_SessionStop(void *session)
{
    Session *s = (Session *)session;
    if (s == NULL || !s->active) return ERR_INVALID_PARAM;
    for (int i = 0; i < s->pendingCount; i++) free(s->pendingText[i]);
    s->pendingCount = 0;
    s->active = 0;
    g_sessions--;
    return ERR_NONE;
}
