-- SQLite schema of the panel: App_Data/soldenex.db is made from this file.
-- Dates are text yyyy-MM-dd HH:mm:ss. One statement per table, one column per line;
-- columns added later go at the end of their table.

CREATE TABLE soldenex_admin (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    password TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_system (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    sitename TEXT DEFAULT '',
    sitekeyword TEXT DEFAULT '',
    sitedescription TEXT DEFAULT '',
    sitemenu TEXT DEFAULT '',
    sitecopyright TEXT DEFAULT '',
    reselleruser TEXT DEFAULT '',
    resellerpass TEXT DEFAULT '',
    resellercode TEXT DEFAULT '',
    resellerurl TEXT DEFAULT '',
    smsuser TEXT DEFAULT '',
    smspass TEXT DEFAULT '',
    mailname TEXT DEFAULT '',
    smtpserver TEXT DEFAULT '',
    smtpuser TEXT DEFAULT '',
    smtppass TEXT DEFAULT '',
    salesprice INTEGER DEFAULT 100,
    vipsalesprice INTEGER DEFAULT 100,
    advsalesprice INTEGER DEFAULT 100,
    sales TEXT DEFAULT 'yes',
    skin INTEGER DEFAULT 1,
    -- registrar accounts by SetDomAPI's apiid (1 yiran, 2 enom, 3 dns, 4 net, 5 xin, 6 ch); domtldN: the tlds it serves, comma separated
    domuser1 TEXT DEFAULT '',
    domuser2 TEXT DEFAULT '',
    domuser3 TEXT DEFAULT '',
    domuser4 TEXT DEFAULT '',
    domuser5 TEXT DEFAULT '',
    domuser6 TEXT DEFAULT '',
    dompass1 TEXT DEFAULT '',
    dompass2 TEXT DEFAULT '',
    dompass3 TEXT DEFAULT '',
    dompass4 TEXT DEFAULT '',
    dompass5 TEXT DEFAULT '',
    dompass6 TEXT DEFAULT '',
    domemail1 TEXT DEFAULT '',
    domemail2 TEXT DEFAULT '',
    domemail3 TEXT DEFAULT '',
    domemail4 TEXT DEFAULT '',
    domemail5 TEXT DEFAULT '',
    domemail6 TEXT DEFAULT '',
    domtld1 TEXT DEFAULT '',
    domtld2 TEXT DEFAULT '',
    domtld3 TEXT DEFAULT '',
    domtld4 TEXT DEFAULT '',
    domtld5 TEXT DEFAULT '',
    domtld6 TEXT DEFAULT '',
    -- payment gateways by SetPayAPI's payid (1 cncard, 2 chinabank, 3 ips, 4 99bill, 5 alipay, 6)
    payuser1 TEXT DEFAULT '',
    payuser2 TEXT DEFAULT '',
    payuser3 TEXT DEFAULT '',
    payuser4 TEXT DEFAULT '',
    payuser5 TEXT DEFAULT '',
    payuser6 TEXT DEFAULT '',
    paypass1 TEXT DEFAULT '',
    paypass2 TEXT DEFAULT '',
    paypass3 TEXT DEFAULT '',
    paypass4 TEXT DEFAULT '',
    paypass5 TEXT DEFAULT '',
    paypass6 TEXT DEFAULT ''
);

CREATE TABLE soldenex_user (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    password TEXT DEFAULT '',
    useremail TEXT DEFAULT '',
    question TEXT DEFAULT '',
    answer TEXT DEFAULT '',
    province TEXT DEFAULT '',
    tel TEXT DEFAULT '',
    qq TEXT DEFAULT '',
    address TEXT DEFAULT '',
    pay INTEGER DEFAULT 0,
    usertype TEXT DEFAULT '',
    lock TEXT DEFAULT 'no',
    topname TEXT DEFAULT '',
    api TEXT DEFAULT 'no',
    apiip TEXT DEFAULT '',
    apicode TEXT DEFAULT '',
    regtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_server (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    servername TEXT DEFAULT '',
    serverip TEXT DEFAULT '',
    serverport TEXT DEFAULT '',
    serverpath TEXT DEFAULT '',
    serverpass TEXT DEFAULT '',
    domainname TEXT DEFAULT '',
    siteport TEXT DEFAULT '',
    sitepool INTEGER DEFAULT 0,
    host TEXT DEFAULT ''
);

CREATE TABLE soldenex_sitepool (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    poolname TEXT DEFAULT '',
    maxcpu INTEGER DEFAULT 0,
    serverip TEXT DEFAULT ''
);

CREATE TABLE soldenex_webhost (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    account TEXT DEFAULT '',
    password TEXT DEFAULT '',
    webroot TEXT DEFAULT '',
    websize INTEGER DEFAULT 0,
    serverip TEXT DEFAULT '',
    maxdomain INTEGER DEFAULT 0,
    maxsite INTEGER DEFAULT 0,
    maxiis INTEGER DEFAULT 0,
    maxcpu INTEGER DEFAULT 0,
    poolname TEXT DEFAULT '',
    host TEXT DEFAULT '',
    orderid TEXT DEFAULT '',
    starttime TEXT DEFAULT (datetime('now','localtime')),
    endtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_website (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    account TEXT DEFAULT '',
    domainname TEXT DEFAULT '',
    siteid INTEGER DEFAULT 0,
    poolname TEXT DEFAULT '',
    serverip TEXT DEFAULT ''
);

CREATE TABLE soldenex_mssql (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    dataname TEXT DEFAULT '',
    password TEXT DEFAULT '',
    serverip TEXT DEFAULT '',
    datasize INTEGER DEFAULT 0,
    orderid TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime')),
    starttime TEXT DEFAULT (datetime('now','localtime')),
    endtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_mysql (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    dataname TEXT DEFAULT '',
    password TEXT DEFAULT '',
    serverip TEXT DEFAULT '',
    datasize INTEGER DEFAULT 0,
    orderid TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime')),
    starttime TEXT DEFAULT (datetime('now','localtime')),
    endtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_mail (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    account TEXT DEFAULT '',
    password TEXT DEFAULT '',
    serverip TEXT DEFAULT '',
    maildomain TEXT DEFAULT '',
    mailsize INTEGER DEFAULT 0,
    maxmail INTEGER DEFAULT 0,
    orderid TEXT DEFAULT '',
    starttime TEXT DEFAULT (datetime('now','localtime')),
    endtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_maillist (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    account TEXT DEFAULT '',
    mailuser TEXT DEFAULT '',
    mailpass TEXT DEFAULT '',
    mailsize INTEGER DEFAULT 0
);

CREATE TABLE soldenex_domain (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    sld TEXT DEFAULT '',
    tld TEXT DEFAULT '',
    domainapi TEXT DEFAULT '',
    regtime TEXT DEFAULT (datetime('now','localtime')),
    endtime TEXT DEFAULT (datetime('now','localtime')),
    -- domain login password (HostApi.ftpmd5 form, as ShopBag hands it to the registrar)
    password TEXT DEFAULT ''
);

-- HostApi.ShopBag reads select * rows by position: id, username, shopname, shopid,
-- shopclass, shoppay, shopyear, truepay, shopinfo (Soldenex.AddShopBag's order).
CREATE TABLE soldenex_shopbag (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    shopname TEXT DEFAULT '',
    shopid INTEGER DEFAULT 0,
    shopclass TEXT DEFAULT '',
    shoppay INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 0,
    truepay INTEGER DEFAULT 0,
    shopinfo TEXT DEFAULT '',
    manage TEXT DEFAULT 'yes',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_shop (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    shopid INTEGER DEFAULT 0,
    shopclass TEXT DEFAULT '',
    shopname TEXT DEFAULT '',
    shopitem TEXT DEFAULT '',
    shopinfo TEXT DEFAULT '',
    price INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 1,
    lock TEXT DEFAULT 'no'
);

CREATE TABLE soldenex_order (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    ordernum TEXT DEFAULT '',
    username TEXT DEFAULT '',
    shopclass TEXT DEFAULT '',
    shopname TEXT DEFAULT '',
    shopid INTEGER DEFAULT 0,
    orderpay INTEGER DEFAULT 0,
    shopyear INTEGER DEFAULT 0,
    shoppay INTEGER DEFAULT 0,
    orderinfo TEXT DEFAULT '',
    message TEXT DEFAULT '',
    status TEXT DEFAULT 'no',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_pay (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    payid TEXT DEFAULT '',
    username TEXT DEFAULT '',
    payname TEXT DEFAULT '',
    pay INTEGER DEFAULT 0,
    payinfo TEXT DEFAULT '',
    status TEXT DEFAULT 'no',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_news (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    title TEXT DEFAULT '',
    newstype TEXT DEFAULT '',
    info TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_question (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    question TEXT DEFAULT '',
    info TEXT DEFAULT '',
    classname TEXT DEFAULT '',
    answer TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime'))
);

CREATE TABLE soldenex_sms (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    username TEXT DEFAULT '',
    touser TEXT DEFAULT '',
    smstitle TEXT DEFAULT '',
    smsinfo TEXT DEFAULT '',
    addtime TEXT DEFAULT (datetime('now','localtime')),
    smsread TEXT DEFAULT 'no'
);

INSERT INTO soldenex_system (sitename, salesprice, vipsalesprice, advsalesprice) VALUES ('Renvazo', 100, 90, 80);

-- First admin: admin / admin888 (password as HostApi.md5 keeps it).
INSERT INTO soldenex_admin (username, password) VALUES ('admin', '7fef6171469e80d32c0559f88b377245');
