/*
 * kernel32.dll の代わり (Mono on Linux 用のスタブ)
 *
 * IDListMgr が DllImport で呼ぶ kernel32 の関数のうち Mono が持たないものだけを持つ。
 * GetUserDefaultLCID は環境のロケール (LC_ALL, LC_MESSAGES, LANG の順) の言語から
 * LCID (既定のサブ言語) を返す。分からなければ LOCALE_INVARIANT (0x007F)。
 * 本物のホストは Windows。
 */
#include <stdlib.h>
#include <string.h>

static const struct { const char *lang; int lcid; } s_lcids[] = {
    { "ja", 0x0411 }, { "en", 0x0409 }, { "de", 0x0407 }, { "fr", 0x040C },
    { "es", 0x0C0A }, { "it", 0x0410 }, { "ko", 0x0412 }, { "zh", 0x0804 },
};

int GetUserDefaultLCID(void)
{
    const char *names[] = { "LC_ALL", "LC_MESSAGES", "LANG" };
    const char *locale = 0;
    size_t i;

    for (i = 0; i < 3 && (locale == 0 || locale[0] == 0); i++) {
        locale = getenv(names[i]);
    }
    if (locale == 0) {
        return 0x007F;
    }
    for (i = 0; i < sizeof(s_lcids) / sizeof(s_lcids[0]); i++) {
        size_t n = strlen(s_lcids[i].lang);
        if (strncmp(locale, s_lcids[i].lang, n) == 0
            && (locale[n] == 0 || locale[n] == '_' || locale[n] == '.' || locale[n] == '@')) {
            return s_lcids[i].lcid;
        }
    }
    return 0x007F;
}
