/*
 * Stand-in for the WebView2 runtime's native loader (WebView2Loader.dll), which exists only for
 * Windows. Microsoft.Web.WebView2.Core.dll calls it through P/Invoke; Mono finds this library as
 * libWebView2Loader.so beside the calling assembly. Only the call that WebViewValidator reaches is
 * here: the runtime counts as installed when WEBVIEW2_BROWSER_EXECUTABLE_FOLDER (or the folder
 * passed in) names an existing folder, and its version is that folder's name.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef uint16_t wchar16;

/* HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND) */
#define RUNTIME_NOT_FOUND ((int32_t)0x80070002)
#define E_POINTER ((int32_t)0x80004003)

static char *to_utf8(const wchar16 *text)
{
    size_t length = 0;
    while (text[length] != 0)
        length++;
    char *result = malloc(length * 3 + 1);
    size_t out = 0;
    for (size_t i = 0; i < length; i++) {
        uint32_t c = text[i];
        if (c < 0x80) {
            result[out++] = (char)c;
        } else if (c < 0x800) {
            result[out++] = (char)(0xC0 | (c >> 6));
            result[out++] = (char)(0x80 | (c & 0x3F));
        } else {
            result[out++] = (char)(0xE0 | (c >> 12));
            result[out++] = (char)(0x80 | ((c >> 6) & 0x3F));
            result[out++] = (char)(0x80 | (c & 0x3F));
        }
    }
    result[out] = 0;
    return result;
}

static wchar16 *to_utf16(const char *text)
{
    size_t length = strlen(text);
    wchar16 *result = malloc((length + 1) * sizeof(wchar16));
    for (size_t i = 0; i < length; i++)
        result[i] = (unsigned char)text[i];
    result[length] = 0;
    return result;
}

int32_t GetAvailableCoreWebView2BrowserVersionString(const wchar16 *browserExecutableFolder, wchar16 **versionInfo)
{
    struct stat info;
    char *folder;
    if (versionInfo == NULL)
        return E_POINTER;
    *versionInfo = NULL;
    if (browserExecutableFolder != NULL && browserExecutableFolder[0] != 0) {
        folder = to_utf8(browserExecutableFolder);
    } else {
        const char *variable = getenv("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER");
        if (variable == NULL || variable[0] == 0)
            return RUNTIME_NOT_FOUND;
        folder = strdup(variable);
    }
    size_t length = strlen(folder);
    while (length > 1 && folder[length - 1] == '/')
        folder[--length] = 0;
    if (stat(folder, &info) != 0 || !S_ISDIR(info.st_mode)) {
        free(folder);
        return RUNTIME_NOT_FOUND;
    }
    const char *name = strrchr(folder, '/');
    *versionInfo = to_utf16(name != NULL ? name + 1 : folder);
    free(folder);
    return 0;
}
