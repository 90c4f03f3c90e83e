-- The Lua jobs: run with `dotnet run --project example -- example/jobs.lua`.
-- The example hands in `banner` (made by IxveViaSDK_TTCSJ.CreateBannerAD) and `video` (a loaded reward video).

local b = IxveViaSDK_CSJ_BannerNative()
b.id = "lua-banner"
b.x, b.y, b.width, b.height = 10, 20, 300, 100
print("new banner", b.id, b.x, b.y, b.width, b.height, b.isCached, b.isShow, b.GUID)
for _, bad in ipairs({ function() b.x = "abc" end, function() b.x = 1.5 end, function() b:HandleEvent(true) end }) do
    local ok, err = pcall(bad)
    print("wrong type refused:", not ok, err, "x is still", b.x)
end
local function onEvent(e) print("event (removed later)", e) end
b.eventCallBack = { "+=", onEvent }
b.eventCallBack = { "+=", function(e) print("banner event", e) end }
b:HandleEvent("Click")
b.eventCallBack = { "-=", onEvent }
b:HandleEvent("Show")
print("time enough", b:CheckTimeEnough())

banner.eventCallBack = function(e) print("sdk banner event", e) end
banner.suc = function(bn) print("sdk banner rendered, GUID", bn.GUID, "cached", bn.isCached) bn:Show() end
banner:StartLoad()

if video then
    video:Play(function(e) print("reward video", e) end)
end

IxveViaSDK_MobLink.key = "demo-key"
IxveViaSDK_MobLink.path = "/game/invite"
IxveViaSDK_MobLink.onRestore = function() print("link restored with", IxveViaSDK_MobLink.cacheExt) end
IxveViaSDK_MobLink.instance:Init()
IxveViaSDK_MobLink.instance:GetMobID("/invite?from=lua", function(id) print("MobID", id) end, function(e) print("MobID failed", e) end)
print("IxveViaSDK_MobLink() refused:", pcall(function() return IxveViaSDK_MobLink() end))
