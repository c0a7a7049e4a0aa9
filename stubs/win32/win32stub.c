/*
 * Stand-in for the Windows system DLLs that the job paths call through P/Invoke under Mono:
 * USER32 (SendMessageA/W, PostMessageA/W), KERNEL32 (HeapCreate, HeapAlloc, HeapFree, HeapDestroy,
 * GlobalAlloc, GlobalFree, Sleep, CreateThread, ResumeThread) and MSVCR100 (strcpy_s, strncpy_s; the rest of MSVCR100,
 * e.g. memmove and free, resolves to libc, which this library links).
 *
 * The window behind the messages is the native host's: the host (or a test) registers its window
 * procedure with Win32Stub_SetWndProc. SendMessage calls it at once and returns its result; PostMessage
 * queues the message and Win32Stub_PumpMessages delivers the queue, as the host's message loop would.
 *
 * Sizes and counts are 32-bit, as in the x86 declarations of the callers. Heap handles, heap blocks
 * and thread handles lie below 2 GB (MAP_32BIT), because the callers keep them in 32-bit ints.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>
#include <unistd.h>
#include <sched.h>

#define EXPORT __attribute__((visibility("default")))

typedef intptr_t (*WNDPROC)(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam);
typedef uint32_t (*THREADPROC)(void *param);

/* Windows error codes, reported through errno (Mono's SetLastError reads errno) */
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_WINDOW_HANDLE 1400

#define HEAP_ZERO_MEMORY 0x8
#define CREATE_SUSPENDED 0x4
#define STRUNCATE 80
#define TRUNCATE_COUNT 0xFFFFFFFFu

static void *lowalloc(size_t size)
{
	void *p = mmap(NULL, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
	return p == MAP_FAILED ? NULL : p;
}

/* ---------------- USER32 ---------------- */

struct posted { struct posted *next; void *hwnd; uint32_t msg; uintptr_t wParam; intptr_t lParam; };

static pthread_mutex_t wnd_lock = PTHREAD_MUTEX_INITIALIZER;
static WNDPROC wndproc;
static struct posted *queue_head, *queue_tail;

/* Registers the host's window procedure and returns the one before it (NULL: no host window). */
EXPORT WNDPROC Win32Stub_SetWndProc(WNDPROC proc)
{
	pthread_mutex_lock(&wnd_lock);
	WNDPROC old = wndproc;
	wndproc = proc;
	pthread_mutex_unlock(&wnd_lock);
	return old;
}

static intptr_t send_message(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
	pthread_mutex_lock(&wnd_lock);
	WNDPROC proc = wndproc;
	pthread_mutex_unlock(&wnd_lock);
	if (proc == NULL) { errno = ERROR_INVALID_WINDOW_HANDLE; return 0; }
	return proc(hwnd, msg, wParam, lParam);
}

static int post_message(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
	struct posted *m = malloc(sizeof *m);
	if (m == NULL) { errno = ERROR_NOT_ENOUGH_MEMORY; return 0; }
	m->next = NULL; m->hwnd = hwnd; m->msg = msg; m->wParam = wParam; m->lParam = lParam;
	pthread_mutex_lock(&wnd_lock);
	if (wndproc == NULL) { pthread_mutex_unlock(&wnd_lock); free(m); errno = ERROR_INVALID_WINDOW_HANDLE; return 0; }
	if (queue_tail) queue_tail->next = m; else queue_head = m;
	queue_tail = m;
	pthread_mutex_unlock(&wnd_lock);
	return 1;
}

EXPORT intptr_t SendMessageA(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return send_message(hwnd, msg, wParam, lParam); }
EXPORT intptr_t SendMessageW(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return send_message(hwnd, msg, wParam, lParam); }
EXPORT int PostMessageA(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return post_message(hwnd, msg, wParam, lParam); }
EXPORT int PostMessageW(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return post_message(hwnd, msg, wParam, lParam); }

/* The host's message loop: delivers, in order, the messages posted before this call; returns their number. */
EXPORT int Win32Stub_PumpMessages(void)
{
	pthread_mutex_lock(&wnd_lock);
	struct posted *m = queue_head;
	queue_head = queue_tail = NULL;
	pthread_mutex_unlock(&wnd_lock);
	int n = 0;
	while (m != NULL)
	{
		struct posted *next = m->next;
		send_message(m->hwnd, m->msg, m->wParam, m->lParam);
		free(m);
		m = next;
		n++;
	}
	return n;
}

/* ---------------- KERNEL32 heaps ---------------- */

#define HEAP_MAGIC 0x50414548u
struct block { struct block *next, *prev; uint32_t size, mapped; uint64_t pad; }; /* keeps blocks 16-byte aligned */
struct heap { uint32_t magic; uint32_t max; uint64_t used; struct block *blocks; struct heap *next; };

static pthread_mutex_t heap_lock = PTHREAD_MUTEX_INITIALIZER;
static struct heap *heaps;

static struct heap *find_heap(void *h)
{
	for (struct heap *p = heaps; p != NULL; p = p->next)
		if (p == h && p->magic == HEAP_MAGIC) return p;
	return NULL;
}

static struct block *find_block(struct heap *h, void *mem)
{
	for (struct block *b = h->blocks; b != NULL; b = b->next)
		if ((void *)(b + 1) == mem) return b;
	return NULL;
}

/* A maximum size of zero lets the heap grow; otherwise allocations beyond it fail. */
EXPORT void *HeapCreate(uint32_t options, uint32_t initialSize, uint32_t maximumSize)
{
	(void)options; (void)initialSize;
	struct heap *h = lowalloc(sizeof *h);
	if (h == NULL) { errno = ERROR_NOT_ENOUGH_MEMORY; return NULL; }
	h->magic = HEAP_MAGIC; h->max = maximumSize; h->used = 0; h->blocks = NULL;
	pthread_mutex_lock(&heap_lock);
	h->next = heaps;
	heaps = h;
	pthread_mutex_unlock(&heap_lock);
	return h;
}

EXPORT void *HeapAlloc(void *heap, uint32_t flags, uint32_t bytes)
{
	void *result = NULL;
	pthread_mutex_lock(&heap_lock);
	struct heap *h = find_heap(heap);
	if (h == NULL) { errno = ERROR_INVALID_HANDLE; goto done; }
	if (h->max != 0 && h->used + bytes > h->max) { errno = ERROR_NOT_ENOUGH_MEMORY; goto done; }
	uint32_t mapped = (uint32_t)(sizeof(struct block) + bytes);
	struct block *b = lowalloc(mapped);
	if (b == NULL) { errno = ERROR_NOT_ENOUGH_MEMORY; goto done; }
	b->size = bytes; b->mapped = mapped;
	b->prev = NULL; b->next = h->blocks;
	if (h->blocks) h->blocks->prev = b;
	h->blocks = b;
	h->used += bytes;
	result = b + 1;
	if (flags & HEAP_ZERO_MEMORY) memset(result, 0, bytes); /* fresh mappings are zero already */
done:
	pthread_mutex_unlock(&heap_lock);
	return result;
}

static void unlink_block(struct heap *h, struct block *b)
{
	if (b->prev) b->prev->next = b->next; else h->blocks = b->next;
	if (b->next) b->next->prev = b->prev;
	h->used -= b->size;
	munmap(b, b->mapped);
}

EXPORT int HeapFree(void *heap, uint32_t flags, void *mem)
{
	(void)flags;
	int ok = 0;
	pthread_mutex_lock(&heap_lock);
	struct heap *h = find_heap(heap);
	if (h == NULL) errno = ERROR_INVALID_HANDLE;
	else if (mem == NULL) ok = 1;
	else
	{
		struct block *b = find_block(h, mem);
		if (b == NULL) errno = ERROR_INVALID_PARAMETER;
		else { unlink_block(h, b); ok = 1; }
	}
	pthread_mutex_unlock(&heap_lock);
	return ok;
}

/* Releases the heap together with every block still allocated from it. */
EXPORT int HeapDestroy(void *heap)
{
	pthread_mutex_lock(&heap_lock);
	struct heap *h = find_heap(heap);
	if (h == NULL) { pthread_mutex_unlock(&heap_lock); errno = ERROR_INVALID_HANDLE; return 0; }
	while (h->blocks) unlink_block(h, h->blocks);
	struct heap **pp = &heaps;
	while (*pp != h) pp = &(*pp)->next;
	*pp = h->next;
	h->magic = 0;
	munmap(h, sizeof *h);
	pthread_mutex_unlock(&heap_lock);
	return 1;
}

/* ---------------- KERNEL32 global memory ---------------- */

/* Fixed blocks (GMEM_FIXED): the pointer is the handle. Fresh mappings are zero (GMEM_ZEROINIT). */
#define GLOBAL_MAGIC 0x424F4C47u
struct global { uint64_t mapped; uint32_t magic; uint32_t pad; };

EXPORT void *GlobalAlloc(uint32_t flags, uint32_t bytes)
{
	(void)flags;
	struct global *g = lowalloc(sizeof *g + bytes);
	if (g == NULL) { errno = ERROR_NOT_ENOUGH_MEMORY; return NULL; }
	g->mapped = sizeof *g + bytes; g->magic = GLOBAL_MAGIC;
	return g + 1;
}

/* Returns NULL when the block is freed, the handle itself when it is not one. */
EXPORT void *GlobalFree(void *mem)
{
	if (mem == NULL) return NULL;
	struct global *g = (struct global *)mem - 1;
	if (g->magic != GLOBAL_MAGIC) { errno = ERROR_INVALID_HANDLE; return mem; }
	g->magic = 0;
	munmap(g, g->mapped);
	return NULL;
}

/* ---------------- KERNEL32 threads ---------------- */

#define THREAD_MAGIC 0x44524854u
struct thread { uint32_t magic; uint32_t suspend; uint32_t id; pthread_t pt; THREADPROC proc; void *param; };

static pthread_mutex_t thread_lock = PTHREAD_MUTEX_INITIALIZER;
static uint32_t last_thread_id;

static void *thread_main(void *arg)
{
	struct thread *t = arg;
	t->proc(t->param);
	return NULL;
}

static int start_thread(struct thread *t)
{
	if (pthread_create(&t->pt, NULL, thread_main, t) != 0) return 0;
	pthread_detach(t->pt);
	return 1;
}

/* Starts proc(param) on a new thread; with CREATE_SUSPENDED it waits for ResumeThread.
   The handle stays valid for the rest of the process. */
EXPORT void *CreateThread(void *attributes, size_t stackSize, THREADPROC proc, void *param, uint32_t flags, uint32_t *threadId)
{
	(void)attributes; (void)stackSize;
	if (proc == NULL) { errno = ERROR_INVALID_PARAMETER; return NULL; }
	struct thread *t = lowalloc(sizeof *t);
	if (t == NULL) { errno = ERROR_NOT_ENOUGH_MEMORY; return NULL; }
	pthread_mutex_lock(&thread_lock);
	t->magic = THREAD_MAGIC; t->proc = proc; t->param = param;
	t->suspend = (flags & CREATE_SUSPENDED) ? 1 : 0;
	t->id = ++last_thread_id;
	int ok = t->suspend || start_thread(t);
	pthread_mutex_unlock(&thread_lock);
	if (!ok) { munmap(t, sizeof *t); errno = ERROR_NOT_ENOUGH_MEMORY; return NULL; }
	if (threadId) *threadId = t->id;
	return t;
}

/* Returns the previous suspend count; the thread starts when it reaches zero. 0xFFFFFFFF on failure. */
EXPORT uint32_t ResumeThread(void *thread)
{
	struct thread *t = thread;
	uint32_t previous;
	pthread_mutex_lock(&thread_lock);
	if (t == NULL || t->magic != THREAD_MAGIC) { pthread_mutex_unlock(&thread_lock); errno = ERROR_INVALID_HANDLE; return 0xFFFFFFFFu; }
	previous = t->suspend;
	if (t->suspend > 0 && --t->suspend == 0 && !start_thread(t)) { t->suspend = 1; previous = 0xFFFFFFFFu; errno = ERROR_NOT_ENOUGH_MEMORY; }
	pthread_mutex_unlock(&thread_lock);
	return previous;
}

EXPORT void Sleep(uint32_t milliseconds)
{
	if (milliseconds == 0) { sched_yield(); return; }
	if (milliseconds == 0xFFFFFFFFu) { for (;;) pause(); }
	struct timespec ts = { milliseconds / 1000, (long)(milliseconds % 1000) * 1000000L };
	while (nanosleep(&ts, &ts) != 0 && errno == EINTR) { }
}

/* ---------------- MSVCR100 ---------------- */
/* As the CRT with an invalid-parameter handler that returns: EINVAL / ERANGE with the destination
   emptied, STRUNCATE when _TRUNCATE cut the text. */

EXPORT int strcpy_s(char *dest, uint32_t size, const char *src)
{
	if (dest == NULL || size == 0) { errno = EINVAL; return EINVAL; }
	if (src == NULL) { dest[0] = 0; errno = EINVAL; return EINVAL; }
	char *p = dest;
	uint32_t available = size;
	while ((*p++ = *src++) != 0 && --available > 0) { }
	if (available == 0) { dest[0] = 0; errno = ERANGE; return ERANGE; }
	return 0;
}

EXPORT int strncpy_s(char *dest, uint32_t size, const char *src, uint32_t count)
{
	if (count == 0 && dest == NULL && size == 0) return 0;
	if (dest == NULL || size == 0) { errno = EINVAL; return EINVAL; }
	if (count == 0) { dest[0] = 0; return 0; }
	if (src == NULL) { dest[0] = 0; errno = EINVAL; return EINVAL; }
	char *p = dest;
	uint32_t available = size;
	if (count == TRUNCATE_COUNT)
	{
		while ((*p++ = *src++) != 0 && --available > 0) { }
	}
	else
	{
		while ((*p++ = *src++) != 0 && --available > 0 && --count > 0) { }
		if (count == 0) *p = 0;
	}
	if (available == 0)
	{
		if (count == TRUNCATE_COUNT) { dest[size - 1] = 0; return STRUNCATE; }
		dest[0] = 0;
		errno = ERANGE;
		return ERANGE;
	}
	return 0;
}
