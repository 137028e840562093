// Stand-in for LUADll.dll, the native Lua engine behind 019's LUADllCaller: the six entry points
// it declares, running the script with Debian's Lua 5.3. One Lua state per script id, kept
// between runs. A global name the script does not define is a command: calling name(a, b, ...)
// joins the arguments with commas, hands (id, name, buffer) to the registered command callback
// (the buffer brings the parameters in and the result out, as LUADllCaller.command reads it) and
// returns the result text. print(...) adds "<MSG>text</MSG>" to the message buffer; an error puts
// Lua's message there instead and executeScript returns false.
#include <map>
#include <string>
#include <cstring>
#include <mutex>
extern "C" {
#include <lua.h>
#include <lauxlib.h>
#include <lualib.h>
}

#define EXPORT extern "C" __attribute__((visibility("default")))

typedef void (*CommandHandler)(int nID, char* szCommand, char* szRtBuff, int nBuffLen);

static CommandHandler s_fnCommand = nullptr;
static std::map<int, lua_State*> s_states;
static std::mutex s_lock;
static const int kCmdBuffLen = 10240;

static int callCommand(lua_State* L)
{
    const char* name = lua_tostring(L, lua_upvalueindex(1));
    std::string params;
    int n = lua_gettop(L);
    for (int i = 1; i <= n; i++)
    {
        if (i > 1) params += ",";
        params += luaL_tolstring(L, i, nullptr);
        lua_pop(L, 1);
    }
    lua_getfield(L, LUA_REGISTRYINDEX, "LUADll.id");
    int nID = (int)lua_tointeger(L, -1);
    lua_pop(L, 1);
    std::string buff(kCmdBuffLen, '\0');
    strncpy(&buff[0], params.c_str(), kCmdBuffLen - 1);
    if (s_fnCommand != nullptr)
    {
        std::string cmd(name);
        s_fnCommand(nID, &cmd[0], &buff[0], kCmdBuffLen);
    }
    else
    {
        buff[0] = 0;
    }
    lua_pushstring(L, buff.c_str());
    return 1;
}

// __index of _G: an undefined global is a command of that name.
static int commandIndex(lua_State* L)
{
    lua_pushvalue(L, 2);
    lua_pushcclosure(L, callCommand, 1);
    return 1;
}

static int luaPrint(lua_State* L)
{
    int n = lua_gettop(L);
    std::string line;
    for (int i = 1; i <= n; i++)
    {
        if (i > 1) line += "\t";
        line += luaL_tolstring(L, i, nullptr);
        lua_pop(L, 1);
    }
    lua_getfield(L, LUA_REGISTRYINDEX, "LUADll.msg");
    std::string msg = lua_isstring(L, -1) ? lua_tostring(L, -1) : "";
    lua_pop(L, 1);
    msg += "<MSG>" + line + "</MSG>";
    lua_pushstring(L, msg.c_str());
    lua_setfield(L, LUA_REGISTRYINDEX, "LUADll.msg");
    return 0;
}

static lua_State* stateOf(int nID)
{
    std::lock_guard<std::mutex> g(s_lock);
    auto it = s_states.find(nID);
    if (it != s_states.end()) return it->second;
    lua_State* L = luaL_newstate();
    luaL_openlibs(L);
    lua_pushinteger(L, nID);
    lua_setfield(L, LUA_REGISTRYINDEX, "LUADll.id");
    lua_register(L, "print", luaPrint);
    lua_pushglobaltable(L);
    lua_newtable(L);
    lua_pushcfunction(L, commandIndex);
    lua_setfield(L, -2, "__index");
    lua_setmetatable(L, -2);
    lua_pop(L, 1);
    s_states[nID] = L;
    return L;
}

// The commands are the callback's (003's LUAProcessor); the engine itself lists none.
EXPORT int getFunctionNum() { return 0; }
EXPORT const char* getFunctionClass(int) { return ""; }
EXPORT const char* getFunctionName(int) { return ""; }
EXPORT const char* getFunctionDescribe(int) { return ""; }

EXPORT void registerCommandCallBack(CommandHandler fnCB)
{
    s_fnCommand = fnCB;
}

EXPORT bool executeScript(int nLUAID, const char* szScript, char* puchBuff, int nBuffLen)
{
    lua_State* L = stateOf(nLUAID);
    lua_pushstring(L, "");
    lua_setfield(L, LUA_REGISTRYINDEX, "LUADll.msg");
    bool ok = luaL_loadstring(L, szScript ? szScript : "") == LUA_OK && lua_pcall(L, 0, 0, 0) == LUA_OK;
    std::string msg;
    if (ok)
    {
        lua_getfield(L, LUA_REGISTRYINDEX, "LUADll.msg");
        msg = lua_tostring(L, -1);
    }
    else
    {
        msg = lua_isstring(L, -1) ? lua_tostring(L, -1) : "error";
    }
    lua_pop(L, 1);
    if (puchBuff != nullptr && nBuffLen > 0)
    {
        strncpy(puchBuff, msg.c_str(), nBuffLen - 1);
        puchBuff[nBuffLen - 1] = 0;
    }
    return ok;
}
