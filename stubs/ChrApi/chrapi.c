/*
 * Stand-in for ChrApi.dll, the API of the external test engine that the Test Scheduler
 * (026_TestScheduler, IxChariotAPIWrapper) drives. It has the entry points the scheduler calls, with
 * the engine's return codes and their messages. It runs no traffic: a test file here is a text file
 * of "key=value" lines:
 *     duration=<seconds>       how long the test runs (required)
 *     end=fixed|all|first      how the test ends (default fixed: after the duration)
 * A loaded test runs for its duration once started, then ends normally; a stop or an abandon ends
 * it as stopped by the user. Saving writes the test's lines and its results to the file name set
 * last (by default the loaded file).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <pthread.h>

#define CHR_OK                    0
#define CHR_HANDLE_INVALID        101
#define CHR_POINTER_INVALID       103
#define CHR_TEST_NOT_RUN          105
#define CHR_TEST_RUNNING          106
#define CHR_OPERATION_FAILED      108
#define CHR_NO_TEST_FILE          109
#define CHR_API_NOT_INITIALIZED   113
#define CHR_VALUE_INVALID         115
#define CHR_TEST_NOT_SAVED        133

#define END_WHEN_FIRST_COMPLETES  1
#define END_WHEN_ALL_COMPLETE     2
#define END_AFTER_FIXED_DURATION  3

#define HOW_ENDED_USER_STOPPED    1
#define HOW_ENDED_NORMAL          3

#define MAX_TESTS     64
#define MAX_PATH_LEN  602
#define MAX_CONTENT   65536

struct test {
    int used;
    int loaded;
    char file_name[MAX_PATH_LEN];
    char content[MAX_CONTENT];      /* the test file's lines, results left out */
    int32_t test_end;
    uint32_t duration;
    time_t started;                 /* 0 until started */
    time_t ended;
    char how_ended;                 /* 0 while not ended */
};

static struct test tests[MAX_TESTS];
static int initialized;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static const struct { int32_t code; const char *msg; } messages[] = {
    { CHR_OK,                  "The operation was successful." },
    { CHR_HANDLE_INVALID,      "The handle is not valid." },
    { CHR_POINTER_INVALID,     "A pointer argument is not valid." },
    { CHR_TEST_NOT_RUN,        "The test has not been run." },
    { CHR_TEST_RUNNING,        "The test is running." },
    { CHR_OPERATION_FAILED,    "The operation failed." },
    { CHR_NO_TEST_FILE,        "The test file does not exist or is not a valid test file." },
    { CHR_API_NOT_INITIALIZED, "The API has not been initialized." },
    { CHR_VALUE_INVALID,       "A value is not valid." },
    { CHR_TEST_NOT_SAVED,      "The test could not be saved." },
};

/* Copies a string of the given length into a buffer of size max, ending it. */
static void copy_name(char *dest, const char *src, uint32_t len, size_t max)
{
    if (len >= max)
        len = (uint32_t)(max - 1);
    memcpy(dest, src, len);
    dest[len] = '\0';
}

/* The test of a handle, or NULL. Handles are 1-based slots. */
static struct test *get_test(uint32_t handle)
{
    if (handle == 0 || handle > MAX_TESTS || !tests[handle - 1].used)
        return NULL;
    return &tests[handle - 1];
}

/* Ends a running test whose duration has passed. */
static void update(struct test *t)
{
    if (t->started && !t->how_ended && time(NULL) - t->started >= (time_t)t->duration) {
        t->how_ended = HOW_ENDED_NORMAL;
        t->ended = t->started + t->duration;
    }
}

int32_t CHR_api_initialize(uint32_t detail_level, char *error_info, uint32_t error_info_max, uint32_t *error_info_length)
{
    (void)detail_level;
    if (error_info == NULL || error_info_length == NULL)
        return CHR_POINTER_INVALID;
    if (error_info_max > 0)
        error_info[0] = '\0';
    *error_info_length = 0;
    initialized = 1;
    return CHR_OK;
}

int32_t CHR_use_profile_opts(char use_profile_opts)
{
    (void)use_profile_opts;
    return initialized ? CHR_OK : CHR_API_NOT_INITIALIZED;
}

int32_t CHR_api_get_return_msg(int32_t return_code, char *msg, uint32_t max_length, uint32_t *length)
{
    size_t i;
    if (msg == NULL || length == NULL || max_length == 0)
        return CHR_POINTER_INVALID;
    for (i = 0; i < sizeof messages / sizeof messages[0]; i++) {
        if (messages[i].code == return_code) {
            copy_name(msg, messages[i].msg, (uint32_t)strlen(messages[i].msg), max_length);
            *length = (uint32_t)strlen(msg);
            return CHR_OK;
        }
    }
    return CHR_VALUE_INVALID;
}

int32_t CHR_test_new(uint32_t *handle)
{
    int i;
    if (!initialized)
        return CHR_API_NOT_INITIALIZED;
    if (handle == NULL)
        return CHR_POINTER_INVALID;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_TESTS && tests[i].used; i++)
        ;
    if (i == MAX_TESTS) {
        pthread_mutex_unlock(&lock);
        return CHR_OPERATION_FAILED;
    }
    memset(&tests[i], 0, sizeof tests[i]);
    tests[i].used = 1;
    pthread_mutex_unlock(&lock);
    *handle = (uint32_t)i + 1;
    return CHR_OK;
}

int32_t CHR_test_delete(uint32_t handle)
{
    struct test *t;
    pthread_mutex_lock(&lock);
    t = get_test(handle);
    if (t != NULL)
        t->used = 0;
    pthread_mutex_unlock(&lock);
    return t != NULL ? CHR_OK : CHR_HANDLE_INVALID;
}

/* Reads the test file: its lines are kept (earlier results left out) and its run options parsed. */
int32_t CHR_test_load(uint32_t handle, const char *file_name, uint32_t file_name_length)
{
    struct test *t = get_test(handle);
    char line[1024];
    FILE *f;
    int has_duration = 0;
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (file_name == NULL)
        return CHR_POINTER_INVALID;
    copy_name(t->file_name, file_name, file_name_length, sizeof t->file_name);
    f = fopen(t->file_name, "r");
    if (f == NULL)
        return CHR_NO_TEST_FILE;
    t->content[0] = '\0';
    t->test_end = END_AFTER_FIXED_DURATION;
    while (fgets(line, sizeof line, f) != NULL) {
        if (strncmp(line, "result.", 7) == 0)
            continue;
        if (strlen(t->content) + strlen(line) < sizeof t->content)
            strcat(t->content, line);
        if (strncmp(line, "duration=", 9) == 0) {
            t->duration = (uint32_t)strtoul(line + 9, NULL, 10);
            has_duration = 1;
        } else if (strncmp(line, "end=", 4) == 0) {
            if (strncmp(line + 4, "all", 3) == 0)
                t->test_end = END_WHEN_ALL_COMPLETE;
            else if (strncmp(line + 4, "first", 5) == 0)
                t->test_end = END_WHEN_FIRST_COMPLETES;
        }
    }
    fclose(f);
    if (!has_duration)
        return CHR_NO_TEST_FILE;
    t->loaded = 1;
    t->started = 0;
    t->how_ended = 0;
    return CHR_OK;
}

int32_t CHR_test_set_filename(uint32_t handle, const char *file_name, uint32_t file_name_length)
{
    struct test *t = get_test(handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (file_name == NULL)
        return CHR_POINTER_INVALID;
    copy_name(t->file_name, file_name, file_name_length, sizeof t->file_name);
    return CHR_OK;
}

/* The run options of a test are reached through the test's own handle. */
int32_t CHR_test_get_runopts(uint32_t handle, uint32_t *runopts_handle)
{
    struct test *t = get_test(handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (runopts_handle == NULL)
        return CHR_POINTER_INVALID;
    *runopts_handle = handle;
    return CHR_OK;
}

int32_t CHR_runopts_get_test_end(uint32_t runopts_handle, int32_t *test_end)
{
    struct test *t = get_test(runopts_handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (test_end == NULL)
        return CHR_POINTER_INVALID;
    *test_end = t->test_end;
    return CHR_OK;
}

int32_t CHR_runopts_get_test_duration(uint32_t runopts_handle, uint32_t *duration)
{
    struct test *t = get_test(runopts_handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (duration == NULL)
        return CHR_POINTER_INVALID;
    *duration = t->duration;
    return CHR_OK;
}

int32_t CHR_test_start(uint32_t handle)
{
    struct test *t = get_test(handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (!t->loaded)
        return CHR_NO_TEST_FILE;
    update(t);
    if (t->started && !t->how_ended)
        return CHR_TEST_RUNNING;
    t->started = time(NULL);
    t->how_ended = 0;
    return CHR_OK;
}

int32_t CHR_test_stop(uint32_t handle)
{
    struct test *t = get_test(handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    update(t);
    if (!t->started)
        return CHR_TEST_NOT_RUN;
    if (!t->how_ended) {
        t->how_ended = HOW_ENDED_USER_STOPPED;
        t->ended = time(NULL);
    }
    return CHR_OK;
}

/* The stand-in runs no traffic to cut short, so an abandon ends the test as a stop does. */
int32_t CHR_test_abandon(uint32_t handle)
{
    return CHR_test_stop(handle);
}

/* CHR_TEST_RUNNING until the test has ended; then how it ended. */
int32_t CHR_test_get_how_ended(uint32_t handle, char *how_ended)
{
    struct test *t = get_test(handle);
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    if (how_ended == NULL)
        return CHR_POINTER_INVALID;
    update(t);
    if (!t->started)
        return CHR_TEST_NOT_RUN;
    if (!t->how_ended)
        return CHR_TEST_RUNNING;
    *how_ended = t->how_ended;
    return CHR_OK;
}

int32_t CHR_test_save(uint32_t handle)
{
    struct test *t = get_test(handle);
    char stamp[32];
    FILE *f;
    if (t == NULL)
        return CHR_HANDLE_INVALID;
    update(t);
    if (!t->loaded)
        return CHR_NO_TEST_FILE;
    if (t->started && !t->how_ended)
        return CHR_TEST_RUNNING;
    f = fopen(t->file_name, "w");
    if (f == NULL)
        return CHR_TEST_NOT_SAVED;
    fputs(t->content, f);
    if (t->started) {
        strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&t->started));
        fprintf(f, "result.started=%s\n", stamp);
        strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&t->ended));
        fprintf(f, "result.ended=%s\n", stamp);
        fprintf(f, "result.seconds=%ld\n", (long)(t->ended - t->started));
        fprintf(f, "result.how_ended=%s\n", t->how_ended == HOW_ENDED_NORMAL ? "normal" : "user stopped");
    }
    return fclose(f) == 0 ? CHR_OK : CHR_TEST_NOT_SAVED;
}
