/*
 * Stand-in for the Windows shell's shell32.dll: only SHGetFolderPath, as WIWW's
 * GetFolderPathFromCSIDL declares it. Each CSIDL that WIWW asks for gets this machine's
 * counterpart folder (from the environment and the XDG conventions), or an empty path
 * where this machine has none.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_PATH 260
#define S_OK 0
#define E_FAIL ((int)0x80004005)

/* A folder named in $XDG_CONFIG_HOME/user-dirs.dirs, e.g. XDG_DESKTOP_DIR="$HOME/Desktop". */
static int user_dir(const char *key, const char *fallback, const char *home, char *out)
{
    char file[1024], line[1024];
    const char *config = getenv("XDG_CONFIG_HOME");
    FILE *f;
    size_t n = strlen(key);

    if (config != NULL && config[0] != '\0')
        snprintf(file, sizeof file, "%s/user-dirs.dirs", config);
    else
        snprintf(file, sizeof file, "%s/.config/user-dirs.dirs", home);

    f = fopen(file, "r");
    while (f != NULL && fgets(line, sizeof line, f) != NULL) {
        char *value, *end;
        if (strncmp(line, key, n) != 0 || line[n] != '=' || line[n + 1] != '"')
            continue;
        value = line + n + 2;
        end = strchr(value, '"');
        if (end == NULL)
            continue;
        *end = '\0';
        fclose(f);
        if (strncmp(value, "$HOME", 5) == 0)
            return snprintf(out, MAX_PATH, "%s%s", home, value + 5);
        return snprintf(out, MAX_PATH, "%s", value);
    }
    if (f != NULL)
        fclose(f);
    return snprintf(out, MAX_PATH, "%s/%s", home, fallback);
}

/* An XDG base folder: the variable when set, else its default under the home folder. */
static int base_dir(const char *variable, const char *fallback, const char *home, char *out)
{
    const char *value = getenv(variable);
    if (value != NULL && value[0] != '\0')
        return snprintf(out, MAX_PATH, "%s", value);
    return snprintf(out, MAX_PATH, "%s/%s", home, fallback);
}

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, char *pszPath)
{
    const char *home = getenv("HOME");
    (void)hwndOwner;
    (void)hToken;
    (void)dwFlags;

    pszPath[0] = '\0';
    if (home == NULL)
        home = "";

    switch (nFolder & 0xff) {
    case 5:  /* CSIDL_PERSONAL */
        user_dir("XDG_DOCUMENTS_DIR", "Documents", home, pszPath);
        break;
    case 16: /* CSIDL_DESKTOPDIRECTORY */
        user_dir("XDG_DESKTOP_DIR", "Desktop", home, pszPath);
        break;
    case 21: /* CSIDL_TEMPLATES */
        user_dir("XDG_TEMPLATES_DIR", "Templates", home, pszPath);
        break;
    case 39: /* CSIDL_MYPICTURES */
        user_dir("XDG_PICTURES_DIR", "Pictures", home, pszPath);
        break;
    case 20: /* CSIDL_FONTS */
        snprintf(pszPath, MAX_PATH, "/usr/share/fonts");
        break;
    case 26: /* CSIDL_APPDATA */
        base_dir("XDG_CONFIG_HOME", ".config", home, pszPath);
        break;
    case 28: /* CSIDL_LOCAL_APPDATA */
        base_dir("XDG_DATA_HOME", ".local/share", home, pszPath);
        break;
    case 35: /* CSIDL_COMMON_APPDATA */
        snprintf(pszPath, MAX_PATH, "/usr/share");
        break;
    default:
        return E_FAIL;
    }
    return S_OK;
}
