-- Desktop tables for PostgreSQL, with sample rows. Re-runnable: drops what it creates.
DROP TABLE IF EXISTS ZNUSERTM, ZNROLETM, ZNDOCKTM, ZUMUTBLM, ZNDESKTM, ZNCAPTTM, ZNSETTTM;

CREATE TABLE ZNROLETM (ROLE_CODE varchar(20) PRIMARY KEY, ROLE_NAME01 varchar(100));
CREATE TABLE ZNUSERTM (LOGON_ID varchar(50) PRIMARY KEY, LOGON_LANG varchar(10), USER_NAME01 varchar(100), ROLE_CODE varchar(20));
CREATE TABLE ZNDOCKTM (ORDINAL int, ACTIVE_BIT int, ICON_NAME varchar(100), LABEL_ID varchar(50), DOCK_CODE varchar(500), DOCK_OUT varchar(500));
CREATE TABLE ZUMUTBLM (UID_CODE varchar(50), LNK_UID_CODE varchar(50), LABEL_ID varchar(50), ORDINAL int, ACTIVE_BIT int);
CREATE TABLE ZNDESKTM (LOGON_ID varchar(50), ROLE_CODE varchar(20), UID_CODE varchar(50), LABEL_ID varchar(50), AUTO_BIT int);
CREATE TABLE ZNCAPTTM (LABEL_ID varchar(50), LANG_CODE varchar(10), CAPTION varchar(200), PRIMARY KEY (LABEL_ID, LANG_CODE));
CREATE TABLE ZNSETTTM (SETTING_NAME varchar(50) PRIMARY KEY, SETTING_VALUE varchar(200));

INSERT INTO ZNROLETM VALUES ('ADMIN', 'Administrators');
INSERT INTO ZNUSERTM VALUES ('demo', 'en-US', 'Demo User', 'ADMIN'), ('O''Neil', 'zh-TW', '<b>O''Neil</b>', 'ADMIN');
INSERT INTO ZNDOCKTM VALUES
	(2, 1, 'news.png', 'lbl_News', NULL, 'this.style.opacity=1'),
	(1, 1, 'mail.png', 'lbl_Mail', 'WinNavigate(''MAIL'',''UPl/l.ashx?{lnk_DATA}d={lnk_DbName}&u=MAIL'',''{CAPTION}'')', NULL),
	(3, 1, 'clock.png', 'lbl_Clock', NULL, NULL),
	(4, 0, 'old.png', 'lbl_Old', NULL, NULL);
INSERT INTO ZUMUTBLM VALUES
	('NEWS', 'root', 'lbl_News', 2, 1), ('MAIL', 'root', 'lbl_Mail', 1, 1),
	('INBOX', 'MAIL', 'lbl_Inbox', 1, 1), ('OLD', 'root', 'lbl_Old', 3, 0);
INSERT INTO ZNDESKTM VALUES
	('demo', NULL, 'MAIL', 'lbl_Mail', 1), (NULL, 'ADMIN', 'NEWS', 'lbl_News', 1),
	('XDefault', NULL, 'CLOCK', 'lbl_Clock', 1), ('XDefault', NULL, 'OLD', 'lbl_Old', 0);
INSERT INTO ZNCAPTTM VALUES
	('lbl_Home_Panel', 'en-US', 'Home'), ('lbl_Home_Panel', 'zh-TW', '首頁'),
	('lbl_Task_Window', 'en-US', 'Tasks'), ('lbl_Task_Window', 'zh-TW', '工作'),
	('lbl_AsyncNavigator', 'en-US', 'Navigator'), ('lbl_AsyncNavigator', 'zh-TW', '導覽'),
	('lbl_System_Navigator', 'en-US', 'System'), ('lbl_System_Navigator', 'zh-TW', '系統'),
	('lbl_Mail', 'en-US', 'Mail'), ('lbl_Mail', 'zh-TW', '郵件'),
	('lbl_News', 'en-US', 'News'), ('lbl_News', 'zh-TW', '新聞'),
	('lbl_Clock', 'en-US', 'Clock'), ('lbl_Clock', 'zh-TW', '時鐘');
INSERT INTO ZNSETTTM VALUES ('ZZPrivateMessage', 'No');
