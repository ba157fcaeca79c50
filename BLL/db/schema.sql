-- Schema of the DAL's record stores on MariaDB; run.sh loads it into the database named in db.config.
-- Ids are Guids (char(36)); IsDel is the recycle-bin flag of DeleteByStatus/UnDeleteByStatus.
-- Backslashes in strings are plain characters, as in SQL Server (SQLData sets the same per connection).
SET sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES');

CREATE TABLE QQPool (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE QQCollect (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE Log (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE ServiceStatus (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE GetPassword (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE License (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE QQVisitorCount (id char(36) PRIMARY KEY, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE QQUrl (id char(36) PRIMARY KEY, EndTime datetime NULL, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE QQPayment (id char(36) PRIMARY KEY, UrlID char(36), CreateUser varchar(100), Days int, OpenType int,
    QQPayType int, PayInfo varchar(500), CreateTime datetime, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE QQVisits (id char(36) PRIMARY KEY, UrlID char(36), QQ varchar(20), VisitTime datetime,
    IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE MessageSend (ID char(36) PRIMARY KEY, Sender varchar(100), Receiver varchar(100), CreateTime datetime,
    Title varchar(200), Message text, FileUrl varchar(500), SiteID char(36), IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE MessageReceiver (ID char(36) PRIMARY KEY, MessageID char(36), Receiver varchar(100),
    IsSend boolean NOT NULL DEFAULT 0, IsDel boolean NOT NULL DEFAULT 0);
CREATE TABLE OprBugs (id char(36) PRIMARY KEY, Product varchar(50), Title varchar(200), ExceptionType varchar(200),
    Message text, BugInfo text, Reporter varchar(100), CreateTime datetime, Attr1 text, Attr2 text,
    IsDel boolean NOT NULL DEFAULT 0);

DELIMITER //
-- Stores a message and hands it to its receiver; UserWhere (a condition on MessageReceiver rows, written
-- like the DAL's where strings) also hands it to every other receiver already known there.
CREATE PROCEDURE AddMessage(UserWhere text, ID char(36), Sender varchar(100), Receiver varchar(100),
    CreateTime datetime, Title varchar(200), Message text, FileUrl varchar(500), SiteID char(36))
BEGIN
    INSERT INTO MessageSend (ID, Sender, Receiver, CreateTime, Title, Message, FileUrl, SiteID, IsDel)
    VALUES (ID, Sender, Receiver, CreateTime, Title, Message, FileUrl, SiteID, 0);
    IF IFNULL(UserWhere, '') <> '' THEN
        SET @AddMessageID = ID, @AddMessageReceiver = IFNULL(Receiver, '');
        SET @AddMessageSql = CONCAT('INSERT INTO MessageReceiver (ID, MessageID, Receiver, IsSend, IsDel) ',
            'SELECT UUID(), ?, u.Receiver, 0, 0 FROM (SELECT DISTINCT Receiver FROM MessageReceiver WHERE ',
            UserWhere, ') u WHERE u.Receiver <> ?');
        PREPARE st FROM @AddMessageSql;
        EXECUTE st USING @AddMessageID, @AddMessageReceiver;
        DEALLOCATE PREPARE st;
    END IF;
    IF IFNULL(Receiver, '') <> '' THEN
        INSERT INTO MessageReceiver (ID, MessageID, Receiver, IsSend, IsDel) VALUES (UUID(), ID, Receiver, 0, 0);
    END IF;
END//

-- Stores the visits of <visits><visit qq="..." time="yyyy-MM-dd HH:mm:ss"/>...</visits> for the URL;
-- a visit without time counts from now.
CREATE PROCEDURE QQVisitsAdd(qqXml mediumtext, urlId char(36))
BEGIN
    DECLARE i int DEFAULT 1;
    DECLARE n int DEFAULT ExtractValue(qqXml, 'count(//visit)');
    WHILE i <= n DO
        INSERT INTO QQVisits (id, UrlID, QQ, VisitTime, IsDel)
        VALUES (UUID(), urlId, ExtractValue(qqXml, CONCAT('//visit[', i, ']/@qq')),
            IFNULL(NULLIF(ExtractValue(qqXml, CONCAT('//visit[', i, ']/@time')), ''), NOW()), 0);
        SET i = i + 1;
    END WHILE;
END//

-- Opens QQ statistics for a QQUrl row: extends its EndTime by Days, records the opening in QQPayment
-- (OpenType 0 purchase, 1 trial) and answers 1; answers 0 and records nothing when the URL is unknown.
CREATE PROCEDURE QQOpen(CreateUser varchar(100), UrlID char(36), Days int, OpenType int, QQPayType int,
    PayInfo varchar(500))
BEGIN
    IF EXISTS (SELECT 1 FROM QQUrl q WHERE q.id = UrlID) THEN
        UPDATE QQUrl q SET q.EndTime = DATE_ADD(GREATEST(IFNULL(q.EndTime, NOW()), NOW()), INTERVAL Days DAY)
        WHERE q.id = UrlID;
        INSERT INTO QQPayment (id, UrlID, CreateUser, Days, OpenType, QQPayType, PayInfo, CreateTime, IsDel)
        VALUES (UUID(), UrlID, CreateUser, Days, OpenType, QQPayType, PayInfo, NOW(), 0);
        SELECT 1;
    ELSE
        SELECT 0;
    END IF;
END//
DELIMITER ;
