/*
 * w32stub.c - stand-in for the Windows API (user32/gdi32) that dalneVia P/Invokes, for Linux under Mono.
 *
 * Windows is the host of the grid; Linux has no user32.dll or gdi32.dll. dalneVia.dll.config maps both to
 * this library, which does the same work through Mono's own Windows Forms driver (XplatUI, called through
 * Mono's embedding API), X11 and libgdiplus:
 *   ScrollWindow  - moves the pixels of a window rectangle and repaints the uncovered strip (XplatUI.ScrollWindow)
 *   SendMessage   - delivers a window message synchronously (XplatUI.SendMessage)
 *   GetDC         - the "device context" of a window is its X11 window id; ReleaseDC frees nothing
 *   BitBlt        - copies a window's pixels (XGetImage) onto a Graphics' GDI+ object (libgdiplus)
 * Only these five functions; build: gcc -shared -fPIC -O2 -o libw32stub.so w32stub.c -lX11 -ldl
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef struct { int Left, Top, Right, Bottom; } RECT;
typedef struct { int X, Y, Width, Height; } Rectangle;	/* System.Drawing.Rectangle */

/* Mono's embedding API, exported by the mono executable */
static void *(*image_loaded)(const char *);
static void *(*class_from_name)(void *, const char *, const char *);
static void *(*get_method)(void *, const char *, int);
static void *(*runtime_invoke)(void *, void *, void **, void **);
static void *(*object_unbox)(void *);
static void *(*get_field)(void *, const char *);
static void *(*class_vtable)(void *, void *);
static void (*field_static_get_value)(void *, void *, void *);
static void *(*domain_get)(void);

/* libgdiplus */
static int (*GdipCreateBitmapFromScan0)(int, int, int, int, void *, void **);
static int (*GdipDrawImageRectI)(void *, void *, int, int, int, int);
static int (*GdipDisposeImage)(void *);
static int (*GdipReleaseDC)(void *, void *);
static int (*GdipGetDC)(void *, void **);

static void *Sym(void *lib, const char *name) { return dlsym(lib, name); }

static void *XplatClass(const char *name)
{
	void *image;
	if (!image_loaded) {
		image_loaded = Sym(RTLD_DEFAULT, "mono_image_loaded");
		class_from_name = Sym(RTLD_DEFAULT, "mono_class_from_name");
		get_method = Sym(RTLD_DEFAULT, "mono_class_get_method_from_name");
		runtime_invoke = Sym(RTLD_DEFAULT, "mono_runtime_invoke");
		object_unbox = Sym(RTLD_DEFAULT, "mono_object_unbox");
		get_field = Sym(RTLD_DEFAULT, "mono_class_get_field_from_name");
		class_vtable = Sym(RTLD_DEFAULT, "mono_class_vtable");
		field_static_get_value = Sym(RTLD_DEFAULT, "mono_field_static_get_value");
		domain_get = Sym(RTLD_DEFAULT, "mono_domain_get");
	}
	image = image_loaded("System.Windows.Forms");
	return image ? class_from_name(image, "System.Windows.Forms", name) : NULL;
}

static void *XplatMethod(const char *name, int params)
{
	void *klass = XplatClass("XplatUI");
	return klass ? get_method(klass, name, params) : NULL;
}

int ScrollWindow(void *hwnd, int dx, int dy, RECT *rct, RECT *clip)
{
	Rectangle area = { rct->Left, rct->Top, rct->Right - rct->Left, rct->Bottom - rct->Top };
	uint8_t children = 0;
	void *exc = NULL;
	void *args[] = { &hwnd, &area, &dx, &dy, &children };
	void *method = XplatMethod("ScrollWindow", 5);

	if (!method) return 0;
	runtime_invoke(method, NULL, args, &exc);
	return exc == NULL;
}

int SendMessage(void *hwnd, unsigned int msg, void *wparam, void *lparam)
{
	int message = (int)msg;
	void *exc = NULL;
	void *args[] = { &hwnd, &message, &wparam, &lparam };
	void *method = XplatMethod("SendMessage", 4);
	void *ret;

	if (!method) return 0;
	ret = runtime_invoke(method, NULL, args, &exc);
	return (exc || !ret) ? 0 : (int)*(intptr_t *)object_unbox(ret);
}

void *GetDC(void *hwnd)
{
	return hwnd;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	return 1;
}

static int IgnoreXError(Display *dpy, XErrorEvent *err) { return 0; }

/* paints a shown window and the windows inside it anew, as Windows has when they became visible:
   Mono's paint right after showing them can be drawn before the server has mapped them */
static void PaintTree(Display *dpy, Window win, void *invalidate, void *update)
{
	Window root, parent, *children = NULL;
	unsigned int count = 0;
	XWindowAttributes attr;
	void *exc = NULL;
	Rectangle area = { 0, 0, 0, 0 };
	uint8_t clear = 0;
	void *args[] = { &win, &area, &clear };

	if (!XGetWindowAttributes(dpy, win, &attr) || attr.map_state != IsViewable) return;
	area.Width = attr.width;
	area.Height = attr.height;
	if (invalidate && update) {
		runtime_invoke(invalidate, NULL, args, &exc);
		runtime_invoke(update, NULL, args, &exc);
	}
	if (XQueryTree(dpy, win, &root, &parent, &children, &count)) {
		for (unsigned int i = 0; i < count; i++) PaintTree(dpy, children[i], invalidate, update);
		if (children) XFree(children);
	}
}

int BitBlt(void *dcDest, int x, int y, int w, int h, void *dcSource, int xs, int ys, int rop)
{
	Display *dpy = NULL;
	XImage *img;
	XErrorHandler old;
	void *klass, *field, *bitmap = NULL, *hdc = NULL;
	int ok = 0;

	if (w <= 0 || h <= 0) return 0;
	if (!GdipCreateBitmapFromScan0) {
		void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
		if (!lib) return 0;
		GdipCreateBitmapFromScan0 = Sym(lib, "GdipCreateBitmapFromScan0");
		GdipDrawImageRectI = Sym(lib, "GdipDrawImageRectI");
		GdipDisposeImage = Sym(lib, "GdipDisposeImage");
		GdipReleaseDC = Sym(lib, "GdipReleaseDC");
		GdipGetDC = Sym(lib, "GdipGetDC");
	}
	/* Mono's own X connection: a second one would not see the control's window as Mono painted it */
	klass = XplatClass("XplatUIX11");
	field = klass ? get_field(klass, "DisplayHandle") : NULL;
	if (!field) return 0;
	field_static_get_value(class_vtable(domain_get(), klass), field, &dpy);
	if (!dpy) return 0;

	old = XSetErrorHandler(IgnoreXError);
	XSync(dpy, False);
	PaintTree(dpy, (Window)(uintptr_t)dcSource, XplatMethod("Invalidate", 3), XplatMethod("UpdateWindow", 1));
	XSync(dpy, False);
	img = XGetImage(dpy, (Window)(uintptr_t)dcSource, xs, ys, w, h, AllPlanes, ZPixmap);
	XSync(dpy, False);
	XSetErrorHandler(old);
	if (!img) return 0;

	if (img->bits_per_pixel == 32) {
		for (int row = 0; row < h; row++) {
			uint32_t *px = (uint32_t *)(img->data + row * img->bytes_per_line);
			for (int col = 0; col < w; col++) px[col] |= 0xFF000000u;
		}
		/* 32bppARGB; GetHdc has locked the Graphics: release it, draw, lock it again */
		if (GdipCreateBitmapFromScan0(w, h, img->bytes_per_line, 0x26200A, img->data, &bitmap) == 0) {
			GdipReleaseDC(dcDest, dcDest);
			ok = GdipDrawImageRectI(dcDest, bitmap, x, y, w, h) == 0;
			GdipGetDC(dcDest, &hdc);
			GdipDisposeImage(bitmap);
		}
	}
	XDestroyImage(img);
	return ok;
}
