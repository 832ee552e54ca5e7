/* Stand-in for the Windows API functions the forms call through DllImport (Gdi32.dll
 * CreateRoundRectRgn, user32.dll SendMessage/ReleaseCapture), for Mono on Linux; the exes'
 * .config <dllmap> points those names here.  CreateRoundRectRgn gives a libgdiplus region of the
 * rectangle (Mono's Region.FromHrgn copies a GpRegion*), DeleteObject frees it; the dragging calls
 * do nothing. */
#include <dlfcn.h>

typedef struct { int X, Y, Width, Height; } GpRect;
typedef int (*CreateRegionRectI)(const GpRect *rect, void **region);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int wEllipse, int hEllipse)
{
    static CreateRegionRectI create;
    void *region = 0;
    GpRect rect = { left, top, right - left, bottom - top };
    if (!create)
        create = (CreateRegionRectI)dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipCreateRegionRectI");
    if (create)
        create(&rect, &region);
    return region;
}

int DeleteObject(void *region)
{
    static int (*del)(void *region);
    if (!del)
        del = (int (*)(void *))dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "GdipDeleteRegion");
    return region && del && del(region) == 0;
}

int SendMessage(void *hWnd, int msg, int wParam, int lParam) { return 0; }

int ReleaseCapture(void) { return 0; }
