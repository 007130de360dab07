/* Stand-in for the Windows API functions the program P/Invokes (user32, kernel32 LoadLibrary, uxtheme,
 * MAPI32 MAPISendMail), which Mono on Linux does not have. Built by src/Notes_Keeper.csproj with gcc as
 * libwinapi.so next to the .exe; src/App.config's <dllmap> lines send those imports here.
 * Window calls are plain: Mono's own WinForms draws the windows, so there is no caret to hide, no theme
 * to set and no global hotkey to catch. MAPISendMail appends each message to the file named by the
 * environment variable MAPI_OUTBOX (default: mapi-outbox.txt in the temp folder). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/types.h>
#include <unistd.h>

typedef int32_t BOOL;

BOOL HideCaret(void *hwnd) { return 1; }
BOOL RegisterHotKey(void *hwnd, int32_t id, int32_t modifiers, int32_t vk) { return 1; }
BOOL UnregisterHotKey(void *hwnd, int32_t id) { return 1; }
void *GetForegroundWindow(void) { return NULL; }   /* no window of this program is known to be in front */

/* Every window handle this process can name is its own, made on its main thread (whose id on Linux is
 * the process id). */
int32_t GetWindowThreadProcessId(void *hwnd, int32_t *processId)
{
    if (hwnd == NULL) { if (processId) *processId = 0; return 0; }
    if (processId) *processId = (int32_t)getpid();
    return (int32_t)getpid();
}

intptr_t SendMessage(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }
int32_t GetWindowLong(void *hwnd, int32_t index) { return 0; }
int32_t SetWindowTheme(void *hwnd, const void *subAppName, const void *subIdList) { return 0; /* S_OK */ }

/* The control classes live in Mono's WinForms, so a library asked for is always "loaded". */
static char module;
void *LoadLibrary(const char *path) { return &module; }

/* Simple MAPI, in the documented layout (ULONG is 32 bits). */
typedef struct { uint32_t ulReserved, ulRecipClass; char *lpszName, *lpszAddress; uint32_t ulEIDSize; void *lpEntryID; } MapiRecipDesc;
typedef struct { uint32_t ulReserved, flFlags, nPosition; char *lpszPathName, *lpszFileName; void *lpFileType; } MapiFileDesc;
typedef struct {
    uint32_t ulReserved;
    char *lpszSubject, *lpszNoteText, *lpszMessageType, *lpszDateReceived, *lpszConversationID;
    uint32_t flFlags;
    MapiRecipDesc *lpOriginator;
    uint32_t nRecipCount;
    MapiRecipDesc *lpRecips;
    uint32_t nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2

uint32_t MAPISendMail(uintptr_t session, uintptr_t uiParam, MapiMessage *message, uint32_t flags, uint32_t reserved)
{
    char path[4096];
    const char *outbox = getenv("MAPI_OUTBOX"), *tmp = getenv("TMPDIR");
    if (outbox == NULL || *outbox == 0) {
        snprintf(path, sizeof path, "%s/mapi-outbox.txt", tmp && *tmp ? tmp : "/tmp");
        outbox = path;
    }
    FILE *f = message ? fopen(outbox, "a") : NULL;
    if (f == NULL)
        return MAPI_E_FAILURE;
    fprintf(f, "Subject: %s\n", message->lpszSubject ? message->lpszSubject : "");
    for (uint32_t i = 0; i < message->nRecipCount && message->lpRecips; i++) {
        MapiRecipDesc *r = &message->lpRecips[i];
        fprintf(f, "To: %s\n", r->lpszAddress ? r->lpszAddress : r->lpszName ? r->lpszName : "");
    }
    for (uint32_t i = 0; i < message->nFileCount && message->lpFiles; i++)
        fprintf(f, "Attachment: %s\n", message->lpFiles[i].lpszPathName ? message->lpFiles[i].lpszPathName : "");
    fprintf(f, "\n%s\n\n", message->lpszNoteText ? message->lpszNoteText : "");
    return fclose(f) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
