/* Stand-in for the channel SDK's native library (gangaOnlineUnityHelper): the functions that
 * AndroidManager imports. Answers go through the UnitySendMessage that the Unity stand-in hands over
 * with UnityStandInSetSendMessage (it queues them for the next frame). The signed-in user is named by
 * the environment variable SDK_USER (default "tester"). Pay always answers not paid. setRoleData
 * and setData print what they are given to stdout. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*SendMessageFn)(const char *obj, const char *method, const char *msg);

static SendMessageFn send_message;
static char login_object[128] = "SDKManager";
static char login_method[128] = "LoginResult";

void UnityStandInSetSendMessage(SendMessageFn fn) { send_message = fn; }

static void deliver(const char *obj, const char *method, const char *msg)
{
    if (send_message)
        send_message(obj, method, msg);
}

/* Appends s to out, up to size bytes in all. */
static void add(char *out, size_t size, const char *s)
{
    strncat(out, s, size - strlen(out) - 1);
}

/* Appends s to out as a JSON string (quoted, escaped), up to size bytes in all. */
static void json_str(char *out, size_t size, const char *s)
{
    size_t n = strlen(out);
    if (!s) s = "";
    if (n + 1 < size) out[n++] = '"';
    for (; *s && n + 7 < size; s++) {
        unsigned char c = (unsigned char)*s;
        if (c == '"' || c == '\\') { out[n++] = '\\'; out[n++] = c; }
        else if (c < 0x20) n += snprintf(out + n, size - n, "\\u%04x", c);
        else out[n++] = c;
    }
    if (n + 1 < size) out[n++] = '"';
    out[n] = 0;
}

static void answer(const char *obj, const char *method, const char *result, const char *key,
                   const char *value)
{
    char msg[1024] = "{\"result\":";
    json_str(msg, sizeof msg, result);
    add(msg, sizeof msg, ",");
    json_str(msg, sizeof msg, key);
    add(msg, sizeof msg, ":");
    json_str(msg, sizeof msg, value);
    add(msg, sizeof msg, "}");
    deliver(obj, method, msg);
}

void setLoginListener(void *context, const char *gameObject, const char *listener)
{
    snprintf(login_object, sizeof login_object, "%s", gameObject ? gameObject : "SDKManager");
    snprintf(login_method, sizeof login_method, "%s", listener ? listener : "LoginResult");
}

void login(void *context, const char *customParams)
{
    const char *user = getenv("SDK_USER");
    char id[16], token[160], msg[1024] = "{\"result\":\"1\",\"customParams\":";
    unsigned long hash = 5381;
    const char *p;
    if (!user || !*user) user = "tester";
    for (p = user; *p; p++)
        hash = (hash * 33 + (unsigned char)*p) % 900000000UL;
    snprintf(id, sizeof id, "%lu", 100000000UL + hash);
    snprintf(token, sizeof token, "token-%s", user);
    json_str(msg, sizeof msg, customParams);
    add(msg, sizeof msg, ",\"userinfo\":{\"id\":");
    json_str(msg, sizeof msg, id);
    add(msg, sizeof msg, ",\"channelid\":\"standin\",\"channeluserid\":");
    json_str(msg, sizeof msg, user);
    add(msg, sizeof msg, ",\"username\":");
    json_str(msg, sizeof msg, user);
    add(msg, sizeof msg, ",\"token\":");
    json_str(msg, sizeof msg, token);
    add(msg, sizeof msg, ",\"productcode\":\"standin\"}}");
    deliver(login_object, login_method, msg);
}

void logout(void *context, const char *customParams)
{
    answer(login_object, login_method, "0", "customParams", customParams);
}

/* Exported as "exit" (AndroidManager's name) without clashing with the C library's exit(). */
void sdk_exit(void *context, const char *gameObject, const char *listener) __asm__("exit");
void sdk_exit(void *context, const char *gameObject, const char *listener)
{
    answer(gameObject, listener, "1", "data", "");
}

void pay(void *context, const char *gameObject, int unitPrice, const char *unitName, int count,
         const char *callBackInfo, const char *callBackUrl, const char *payResultListener)
{
    printf("[sdk] pay price=%d name=%s count=%d order=%s url=%s -> not paid\n", unitPrice,
           unitName ? unitName : "", count, callBackInfo ? callBackInfo : "",
           callBackUrl ? callBackUrl : "");
    fflush(stdout);
    answer(gameObject, payResultListener, "1", "data", callBackInfo);
}

void setRoleData(void *context, const char *roleId, const char *roleName, const char *roleLevel,
                 const char *zoneId, const char *zoneName)
{
    printf("[sdk] setRoleData roleId=%s roleName=%s roleLevel=%s zoneId=%s zoneName=%s\n",
           roleId ? roleId : "", roleName ? roleName : "", roleLevel ? roleLevel : "",
           zoneId ? zoneId : "", zoneName ? zoneName : "");
    fflush(stdout);
}

void setData(void *context, const char *key, const char *value)
{
    printf("[sdk] setData %s %s\n", key ? key : "", value ? value : "");
    fflush(stdout);
}
