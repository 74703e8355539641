/*
 * user32.dll の代わり (Mono on Linux 用のスタブ)
 *
 * Windows の user32.dll が無い環境で、IDListMgr が DllImport で呼ぶ関数だけを持つ。
 * 他のプログラムのウィンドウも IME も無いデスクトップとして振る舞う:
 *   - 次のウィンドウは無い (GetWindow は NULL)
 *   - SetForegroundWindow は渡されたハンドルを覚え、GetForegroundWindow がそれを返す
 * 本物のホストは Windows。ここは Linux で動かすための代役に過ぎない。
 */
#include <stdint.h>

typedef intptr_t HWND;
typedef int BOOL;

static HWND g_hWndForeground = 0;

/* 次のウィンドウは無い */
HWND GetWindow(HWND hWnd, uint32_t uCmd)
{
    return 0;
}

int GetWindowLong(HWND hWnd, int nIndex)
{
    return 0;
}

int GetWindowTextLength(HWND hWnd)
{
    return 0;
}

/* タイトルは空 (UTF-16) */
int GetWindowText(HWND hWnd, uint16_t *lpString, int nMaxCount)
{
    if (lpString != 0 && nMaxCount > 0) {
        lpString[0] = 0;
    }
    return 0;
}

uint32_t GetWindowThreadProcessId(HWND hWnd, uint32_t *lpdwProcessId)
{
    if (lpdwProcessId != 0) {
        *lpdwProcessId = 0;
    }
    return 0;
}

/* 前面にするハンドルを覚える */
BOOL SetForegroundWindow(HWND hWnd)
{
    if (hWnd == 0) {
        return 0;
    }
    g_hWndForeground = hWnd;
    return 1;
}

HWND GetForegroundWindow(void)
{
    return g_hWndForeground;
}

/* 前は表示されていなかった */
BOOL ShowWindow(HWND hWnd, int nCmdShow)
{
    return 0;
}

/* どのメッセージも処理しない (IME の状態問い合わせは 0 = 閉) */
intptr_t SendMessage(HWND hWnd, uint32_t Msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* フックは無い */
BOOL UnhookWindowsHookEx(intptr_t hhk)
{
    return 0;
}
