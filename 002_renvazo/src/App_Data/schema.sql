-- SQLite schema of the panel: App_Data/soldenex.db is made from this file.
-- Dates are text yyyy-MM-dd HH:mm:ss; text compares without case, as SQL Server's default collation. One statement per table, one column per line;
-- columns added later go at the end of their table.

CREATE TABLE soldenex_admin (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_system (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    sitename TEXT COLLATE NOCASE DEFAULT '',
    sitekeyword TEXT COLLATE NOCASE DEFAULT '',
    sitedescription TEXT COLLATE NOCASE DEFAULT '',
    sitemenu TEXT COLLATE NOCASE DEFAULT '',
    sitecopyright TEXT COLLATE NOCASE DEFAULT '',
    reselleruser TEXT COLLATE NOCASE DEFAULT '',
    resellerpass TEXT COLLATE NOCASE DEFAULT '',
    resellercode TEXT COLLATE NOCASE DEFAULT '',
    resellerurl TEXT COLLATE NOCASE DEFAULT '',
    smsuser TEXT COLLATE NOCASE DEFAULT '',
    smspass TEXT COLLATE NOCASE DEFAULT '',
    mailname TEXT COLLATE NOCASE DEFAULT '',
    smtpserver TEXT COLLATE NOCASE DEFAULT '',
    smtpuser TEXT COLLATE NOCASE DEFAULT '',
    smtppass TEXT COLLATE NOCASE DEFAULT '',
    salesprice INTEGER DEFAULT 100,
    vipsalesprice INTEGER DEFAULT 100,
    advsalesprice INTEGER DEFAULT 100,
    sales TEXT COLLATE NOCASE DEFAULT 'yes',
    skin INTEGER DEFAULT 1,
    -- registrar accounts by SetDomAPI's apiid (1 yiran, 2 enom, 3 dns, 4 net, 5 xin, 6 ch); domtldN: the tlds it serves, comma separated
    domuser1 TEXT COLLATE NOCASE DEFAULT '',
    domuser2 TEXT COLLATE NOCASE DEFAULT '',
    domuser3 TEXT COLLATE NOCASE DEFAULT '',
    domuser4 TEXT COLLATE NOCASE DEFAULT '',
    domuser5 TEXT COLLATE NOCASE DEFAULT '',
    domuser6 TEXT COLLATE NOCASE DEFAULT '',
    dompass1 TEXT COLLATE NOCASE DEFAULT '',
    dompass2 TEXT COLLATE NOCASE DEFAULT '',
    dompass3 TEXT COLLATE NOCASE DEFAULT '',
    dompass4 TEXT COLLATE NOCASE DEFAULT '',
    dompass5 TEXT COLLATE NOCASE DEFAULT '',
    dompass6 TEXT COLLATE NOCASE DEFAULT '',
    domemail1 TEXT COLLATE NOCASE DEFAULT '',
    domemail2 TEXT COLLATE NOCASE DEFAULT '',
    domemail3 TEXT COLLATE NOCASE DEFAULT '',
    domemail4 TEXT COLLATE NOCASE DEFAULT '',
    domemail5 TEXT COLLATE NOCASE DEFAULT '',
    domemail6 TEXT COLLATE NOCASE DEFAULT '',
    domtld1 TEXT COLLATE NOCASE DEFAULT '',
    domtld2 TEXT COLLATE NOCASE DEFAULT '',
    domtld3 TEXT COLLATE NOCASE DEFAULT '',
    domtld4 TEXT COLLATE NOCASE DEFAULT '',
    domtld5 TEXT COLLATE NOCASE DEFAULT '',
    domtld6 TEXT COLLATE NOCASE DEFAULT '',
    -- payment gateways by SetPayAPI's payid (1 cncard, 2 chinabank, 3 ips, 4 99bill, 5 alipay, 6)
    payuser1 TEXT COLLATE NOCASE DEFAULT '',
    payuser2 TEXT COLLATE NOCASE DEFAULT '',
    payuser3 TEXT COLLATE NOCASE DEFAULT '',
    payuser4 TEXT COLLATE NOCASE DEFAULT '',
    payuser5 TEXT COLLATE NOCASE DEFAULT '',
    payuser6 TEXT COLLATE NOCASE DEFAULT '',
    paypass1 TEXT COLLATE NOCASE DEFAULT '',
    paypass2 TEXT COLLATE NOCASE DEFAULT '',
    paypass3 TEXT COLLATE NOCASE DEFAULT '',
    paypass4 TEXT COLLATE NOCASE DEFAULT '',
    paypass5 TEXT COLLATE NOCASE DEFAULT '',
    paypass6 TEXT COLLATE NOCASE DEFAULT ''
);

CREATE TABLE soldenex_user (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    useremail TEXT COLLATE NOCASE DEFAULT '',
    question TEXT COLLATE NOCASE DEFAULT '',
    answer TEXT COLLATE NOCASE DEFAULT '',
    province TEXT COLLATE NOCASE DEFAULT '',
    tel TEXT COLLATE NOCASE DEFAULT '',
    qq TEXT COLLATE NOCASE DEFAULT '',
    address TEXT COLLATE NOCASE DEFAULT '',
    pay INTEGER DEFAULT 0,
    usertype TEXT COLLATE NOCASE DEFAULT '',
    lock TEXT COLLATE NOCASE DEFAULT 'no',
    topname TEXT COLLATE NOCASE DEFAULT '',
    api TEXT COLLATE NOCASE DEFAULT 'no',
    apiip TEXT COLLATE NOCASE DEFAULT '',
    apicode TEXT COLLATE NOCASE DEFAULT '',
    regtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_server (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    servername TEXT COLLATE NOCASE DEFAULT '',
    serverip TEXT COLLATE NOCASE DEFAULT '',
    serverport TEXT COLLATE NOCASE DEFAULT '',
    serverpath TEXT COLLATE NOCASE DEFAULT '',
    serverpass TEXT COLLATE NOCASE DEFAULT '',
    domainname TEXT COLLATE NOCASE DEFAULT '',
    siteport TEXT COLLATE NOCASE DEFAULT '',
    sitepool INTEGER DEFAULT 0,
    host TEXT COLLATE NOCASE DEFAULT ''
);

CREATE TABLE soldenex_sitepool (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    poolname TEXT COLLATE NOCASE DEFAULT '',
    maxcpu INTEGER DEFAULT 0,
    serverip TEXT COLLATE NOCASE DEFAULT ''
);

CREATE TABLE soldenex_webhost (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    account TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    webroot TEXT COLLATE NOCASE DEFAULT '',
    websize INTEGER DEFAULT 0,
    serverip TEXT COLLATE NOCASE DEFAULT '',
    maxdomain INTEGER DEFAULT 0,
    maxsite INTEGER DEFAULT 0,
    maxiis INTEGER DEFAULT 0,
    maxcpu INTEGER DEFAULT 0,
    poolname TEXT COLLATE NOCASE DEFAULT '',
    host TEXT COLLATE NOCASE DEFAULT '',
    orderid TEXT COLLATE NOCASE DEFAULT '',
    starttime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    endtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_website (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    account TEXT COLLATE NOCASE DEFAULT '',
    domainname TEXT COLLATE NOCASE DEFAULT '',
    siteid INTEGER DEFAULT 0,
    poolname TEXT COLLATE NOCASE DEFAULT '',
    serverip TEXT COLLATE NOCASE DEFAULT ''
);

CREATE TABLE soldenex_mssql (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    dataname TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    serverip TEXT COLLATE NOCASE DEFAULT '',
    datasize INTEGER DEFAULT 0,
    orderid TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    starttime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    endtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_mysql (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    dataname TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    serverip TEXT COLLATE NOCASE DEFAULT '',
    datasize INTEGER DEFAULT 0,
    orderid TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    starttime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    endtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_mail (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    account TEXT COLLATE NOCASE DEFAULT '',
    password TEXT COLLATE NOCASE DEFAULT '',
    serverip TEXT COLLATE NOCASE DEFAULT '',
    maildomain TEXT COLLATE NOCASE DEFAULT '',
    mailsize INTEGER DEFAULT 0,
    maxmail INTEGER DEFAULT 0,
    orderid TEXT COLLATE NOCASE DEFAULT '',
    starttime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    endtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_maillist (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    account TEXT COLLATE NOCASE DEFAULT '',
    mailuser TEXT COLLATE NOCASE DEFAULT '',
    mailpass TEXT COLLATE NOCASE DEFAULT '',
    mailsize INTEGER DEFAULT 0
);

CREATE TABLE soldenex_domain (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    sld TEXT COLLATE NOCASE DEFAULT '',
    tld TEXT COLLATE NOCASE DEFAULT '',
    domainapi TEXT COLLATE NOCASE DEFAULT '',
    regtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    endtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    -- domain login password (HostApi.ftpmd5 form, as ShopBag hands it to the registrar)
    password TEXT COLLATE NOCASE DEFAULT ''
);

-- HostApi.ShopBag reads select * rows by position: id, username, shopname, shopid,
-- shopclass, shoppay, shopyear, truepay, shopinfo (Soldenex.AddShopBag's order).
CREATE TABLE soldenex_shopbag (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    shopname TEXT COLLATE NOCASE DEFAULT '',
    shopid INTEGER DEFAULT 0,
    shopclass TEXT COLLATE NOCASE DEFAULT '',
    shoppay INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 0,
    truepay INTEGER DEFAULT 0,
    shopinfo TEXT COLLATE NOCASE DEFAULT '',
    manage TEXT COLLATE NOCASE DEFAULT 'yes',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_shop (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    shopid INTEGER DEFAULT 0,
    shopclass TEXT COLLATE NOCASE DEFAULT '',
    shopname TEXT COLLATE NOCASE DEFAULT '',
    shopitem TEXT COLLATE NOCASE DEFAULT '',
    shopinfo TEXT COLLATE NOCASE DEFAULT '',
    price INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 1,
    lock TEXT COLLATE NOCASE DEFAULT 'no'
);

CREATE TABLE soldenex_order (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    ordernum TEXT COLLATE NOCASE DEFAULT '',
    username TEXT COLLATE NOCASE DEFAULT '',
    shopclass TEXT COLLATE NOCASE DEFAULT '',
    shopname TEXT COLLATE NOCASE DEFAULT '',
    shopid INTEGER DEFAULT 0,
    orderpay INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 0,
    shoppay INTEGER DEFAULT 0,
    orderinfo TEXT COLLATE NOCASE DEFAULT '',
    message TEXT COLLATE NOCASE DEFAULT '',
    status TEXT COLLATE NOCASE DEFAULT 'no',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_pay (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    payid TEXT COLLATE NOCASE DEFAULT '',
    username TEXT COLLATE NOCASE DEFAULT '',
    payname TEXT COLLATE NOCASE DEFAULT '',
    pay INTEGER DEFAULT 0,
    payinfo TEXT COLLATE NOCASE DEFAULT '',
    status TEXT COLLATE NOCASE DEFAULT 'no',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_news (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    title TEXT COLLATE NOCASE DEFAULT '',
    newstype TEXT COLLATE NOCASE DEFAULT '',
    info TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_question (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    question TEXT COLLATE NOCASE DEFAULT '',
    info TEXT COLLATE NOCASE DEFAULT '',
    classname TEXT COLLATE NOCASE DEFAULT '',
    answer TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_sms (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT COLLATE NOCASE DEFAULT '',
    touser TEXT COLLATE NOCASE DEFAULT '',
    smstitle TEXT COLLATE NOCASE DEFAULT '',
    smsinfo TEXT COLLATE NOCASE DEFAULT '',
    addtime TEXT COLLATE NOCASE DEFAULT (datetime('now','localtime')),
    smsread TEXT COLLATE NOCASE DEFAULT 'no'
);

INSERT INTO soldenex_system (sitename, salesprice, vipsalesprice, advsalesprice) VALUES ('Renvazo', 100, 90, 80);

-- First admin: admin / admin888 (password as HostApi.md5 keeps it).
INSERT INTO soldenex_admin (username, password) VALUES ('admin', '7fef6171469e80d32c0559f88b377245');
