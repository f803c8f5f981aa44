/*
 * Stand-in for the camera's COM component and for COM's CoCreateInstance, for machines without
 * COM. Mono calls CoCreateInstance from "ole32" when a [ComImport] class is created, and finds
 * this library as libole32.so through LD_LIBRARY_PATH. It is not the camera: it serves the
 * component's class, its default interface, and its connection point for _DXElvimexCamEvents,
 * and DXElvimexCamStandIn_Notify plays the camera's part by sending one notification to every
 * advised sink.
 *
 * Build: gcc -shared -fPIC -o libole32.so ole32.c
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef HRESULT (*Method)();

#define S_OK 0
#define E_NOTIMPL ((HRESULT) 0x80004001)
#define E_NOINTERFACE ((HRESULT) 0x80004002)
#define E_OUTOFMEMORY ((HRESULT) 0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT) 0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT) 0x80040200)

static const GUID CLSID_DXElvimexCamClass = { 0x26118D8F, 0xDEBE, 0x403F, { 0x98, 0xEB, 0x15, 0x7C, 0x99, 0xD5, 0x90, 0x58 } };
static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID__DXElvimexCam = { 0x3D738589, 0x091E, 0x4A4A, { 0xAD, 0x02, 0xE4, 0x0C, 0x4E, 0x75, 0xDE, 0xB9 } };
static const GUID IID__DXElvimexCamEvents = { 0xD10759C6, 0xE5A5, 0x46A2, { 0x89, 0xA6, 0x46, 0x97, 0xFA, 0x63, 0x57, 0x96 } };
static const GUID IID_IConnectionPointContainer = { 0xB196B284, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };

/* A COM interface pointer: its vtable, then the camera that it belongs to. */
typedef struct Camera Camera;
typedef struct { const Method *vtbl; Camera *self; } Face;
/* Any other COM interface pointer, such as a sink. */
typedef struct { const Method *vtbl; } Unknown;
typedef struct { uint32_t cookie; Unknown *sink; } Connection;

struct Camera
{
    Face camera, container, point;
    uint32_t refs, nextCookie;
    Connection *connections;
    int count;
};

static HRESULT NotImplemented(void) { return E_NOTIMPL; }
static uint32_t AddRef(Face *f) { return ++f->self->refs; }
static uint32_t AddRefOf(Unknown *p) { return ((uint32_t (*)(Unknown *)) p->vtbl[1])(p); }
static uint32_t ReleaseOf(Unknown *p) { return ((uint32_t (*)(Unknown *)) p->vtbl[2])(p); }

static uint32_t Release(Face *f)
{
    Camera *cam = f->self;
    if (--cam->refs > 0)
    {
        return cam->refs;
    }
    for (int i = 0; i < cam->count; i++)
    {
        ReleaseOf(cam->connections[i].sink);
    }
    free(cam->connections);
    free(cam);
    return 0;
}

static HRESULT QueryInterface(Face *f, const GUID *riid, void **ppv)
{
    Camera *cam = f->self;
    if (!memcmp(riid, &IID_IUnknown, sizeof(GUID)) || !memcmp(riid, &IID__DXElvimexCam, sizeof(GUID)))
        *ppv = &cam->camera;
    else if (!memcmp(riid, &IID_IConnectionPointContainer, sizeof(GUID)))
        *ppv = &cam->container;
    else if (!memcmp(riid, &IID_IConnectionPoint, sizeof(GUID)))
        *ppv = &cam->point;
    else
    {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    AddRef(f);
    return S_OK;
}

static HRESULT FindConnectionPoint(Face *f, const GUID *riid, Face **ppCP)
{
    if (memcmp(riid, &IID__DXElvimexCamEvents, sizeof(GUID)))
    {
        *ppCP = NULL;
        return CONNECT_E_NOCONNECTION;
    }
    *ppCP = &f->self->point;
    AddRef(f);
    return S_OK;
}

static HRESULT Advise(Face *f, Unknown *unknown, uint32_t *cookie)
{
    Camera *cam = f->self;
    Unknown *sink;
    HRESULT hr = ((HRESULT (*)(Unknown *, const GUID *, Unknown **)) unknown->vtbl[0])(unknown, &IID__DXElvimexCamEvents, &sink);
    if (hr != S_OK)
    {
        return hr;
    }
    Connection *grown = realloc(cam->connections, (cam->count + 1) * sizeof(Connection));
    if (grown == NULL)
    {
        ReleaseOf(sink);
        return E_OUTOFMEMORY;
    }
    cam->connections = grown;
    *cookie = ++cam->nextCookie;
    cam->connections[cam->count++] = (Connection) { *cookie, sink };
    return S_OK;
}

static HRESULT Unadvise(Face *f, uint32_t cookie)
{
    Camera *cam = f->self;
    for (int i = 0; i < cam->count; i++)
    {
        if (cam->connections[i].cookie == cookie)
        {
            Unknown *sink = cam->connections[i].sink;
            memmove(&cam->connections[i], &cam->connections[i + 1], (cam->count - i - 1) * sizeof(Connection));
            cam->count--;
            ReleaseOf(sink);
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}

/* _DXElvimexCam is dual and has no methods of its own: IUnknown's three, then IDispatch's four. */
static const Method CameraVtbl[] = { (Method) QueryInterface, (Method) AddRef, (Method) Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented };
static const Method ContainerVtbl[] = { (Method) QueryInterface, (Method) AddRef, (Method) Release,
    NotImplemented, (Method) FindConnectionPoint };
static const Method PointVtbl[] = { (Method) QueryInterface, (Method) AddRef, (Method) Release,
    NotImplemented, NotImplemented, (Method) Advise, (Method) Unadvise, NotImplemented };

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
    *ppv = NULL;
    if (memcmp(rclsid, &CLSID_DXElvimexCamClass, sizeof(GUID)))
    {
        return REGDB_E_CLASSNOTREG;
    }
    Camera *cam = calloc(1, sizeof(Camera));
    if (cam == NULL)
    {
        return E_OUTOFMEMORY;
    }
    cam->camera = (Face) { CameraVtbl, cam };
    cam->container = (Face) { ContainerVtbl, cam };
    cam->point = (Face) { PointVtbl, cam };
    cam->refs = 1;
    HRESULT hr = QueryInterface(&cam->camera, riid, ppv);
    Release(&cam->camera);
    return hr;
}

/*
 * The camera's side: sends the notification at index method of _DXElvimexCamEvents (its vtable
 * slot is 7 + method, after IUnknown and IDispatch) to every sink advised now. camera is any of
 * the camera's interface pointers. Each method takes one int (a bool as 0 or -1) or one BSTR,
 * except EEPROMAreaChanged, which takes all three; the others ignore the extra arguments.
 * Returns the first failure of a sink, else S_OK.
 */
HRESULT DXElvimexCamStandIn_Notify(Face *camera, int method, intptr_t arg1, intptr_t arg2, intptr_t arg3)
{
    Camera *cam = camera->self;
    int count = cam->count;
    Unknown **sinks = malloc((count + 1) * sizeof(Unknown *));
    HRESULT result = S_OK;
    if (sinks == NULL)
    {
        return E_OUTOFMEMORY;
    }
    for (int i = 0; i < count; i++)
    {
        sinks[i] = cam->connections[i].sink;
        AddRefOf(sinks[i]);
    }
    for (int i = 0; i < count; i++)
    {
        HRESULT hr = ((HRESULT (*)(Unknown *, intptr_t, intptr_t, intptr_t)) sinks[i]->vtbl[7 + method])(sinks[i], arg1, arg2, arg3);
        if (result == S_OK)
        {
            result = hr;
        }
        ReleaseOf(sinks[i]);
    }
    free(sinks);
    return result;
}
