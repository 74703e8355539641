/*
 * imm32.dll の代わり (Mono on Linux 用のスタブ)
 *
 * Windows の imm32.dll (IME) が無い環境で、CMgrIME が DllImport で呼ぶ関数だけを持つ。
 * IME の無いデスクトップとして振る舞う: IME ウィンドウは無い (NULL)。
 * 本物のホストは Windows。
 */
#include <stdint.h>

intptr_t ImmGetDefaultIMEWnd(intptr_t hWnd)
{
    return 0;
}
