<!DOCTYPE html>
<html lang="{$LOGON_LANG$}">
<head><meta charset="utf-8"><title>{lbl_Home_Panel}</title></head>
<body data-heartbeat="{HeartBeat}" data-navigator="{Navigator}" data-xdesktop="{XDesktop}" data-token="{ZZLOGON_SSD}" data-db="{lnk_DbName}">
<div id="user">{ZZLOGON_ID} ({ZZROLE_NAME})</div>
<div id="links">
<a onclick="{ZZXDesktop_Click}">{lbl_Home_Panel}</a>
<a onclick="{ZZTaskWindow_Click}">{lbl_Task_Window}</a>
<a onclick="{ZZNavigator_Click}">{lbl_AsyncNavigator}</a>
<a onclick="{ZZSystemNavigator_Click}">{lbl_System_Navigator}</a>
</div>
<div id="navigator">{ZZNavigator}</div>
<ul id="moreProductList">{ZZMAIN_MENU}</ul>
<div id="docks" data-scale="{device_scale}" data-max-scale="{max_device_scale}" style="height:{max_device_scale+4}px;width:{max_device_scale*4}px">{ZZDocks}</div>
<script>{ZZAUTO_START}</script>
</body>
</html>
