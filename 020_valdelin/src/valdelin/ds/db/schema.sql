-- Schema of the test server's datastore (valdelin.ds) on PostgreSQL, as the ds classes use it
-- through ODBC. Ids come from the application (IdGen), not from the database. Safe to run again.

-- Id generator: DbController reserves blocks of ids from the row 'Object'.
CREATE TABLE IF NOT EXISTS IdGen (
	EntityName	varchar(50) PRIMARY KEY,
	NextId		integer NOT NULL
);

CREATE TABLE IF NOT EXISTS Applications_MD (
	AppId		integer PRIMARY KEY,
	Name		varchar(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS Test (
	TestId		integer PRIMARY KEY,
	AppId		integer,
	Name		varchar(255),
	UserName	varchar(255),
	TestXml		text,
	AppTestXml	text,
	CreatedOn	timestamp NOT NULL DEFAULT LOCALTIMESTAMP
);

-- No key here: DbController reads it through a join whose ArchiveId column Mono's ODBC reader
-- would otherwise take for this table's key (GetTestResultArchiveInfo).
CREATE TABLE IF NOT EXISTS Archives (
	ArchiveId	integer,
	ServerName	varchar(255),
	CatalogName	varchar(255)
);

CREATE TABLE IF NOT EXISTS TestResult (
	TestResultId	integer PRIMARY KEY,
	AppId		integer,
	Name		varchar(255),
	UserName	varchar(255),
	AppVersion	varchar(50),
	TestXml		text,
	AppTestXml	text,
	ReporterXmd	text,
	CreatedOn	timestamp NOT NULL DEFAULT LOCALTIMESTAMP,
	IsArchived	integer NOT NULL DEFAULT 0,
	ArchiveId	integer,
	ArchivedOn	timestamp
);

CREATE TABLE IF NOT EXISTS StatSourceTypes_MD (
	StatSourceTypeId	integer PRIMARY KEY,
	AppId		integer,
	Name		varchar(125)
);

CREATE TABLE IF NOT EXISTS Stats_MD (
	StatId		integer PRIMARY KEY,
	StatSourceTypeId	integer,
	Name		varchar(255),
	DbName		varchar(255),
	DataType	varchar(50),
	DataSize	integer
);

CREATE TABLE IF NOT EXISTS FilterLists (
	FilterListId	integer PRIMARY KEY,
	TestResultId	integer,
	Name		varchar(255),
	ListType	integer
);

CREATE TABLE IF NOT EXISTS StatConsumers (
	StatConsumerId	integer PRIMARY KEY,
	Name		varchar(255),
	TestResultId	integer,
	HeaderFieldsXml	text
);

-- One row per stat instance of a test result.
CREATE TABLE IF NOT EXISTS IID (
	IID		bigint PRIMARY KEY,
	TestResultId	integer,
	FilterListId	integer,
	SeqNum		integer,
	StatId		integer,
	StatSpecIndex	integer,
	ChangeMsgTimeStamp	bigint,
	ResultIndex	integer
);

-- Places a stat instance in the column order of one stat consumer (view).
CREATE TABLE IF NOT EXISTS ViewIIDMap (
	StatConsumerId	integer,
	IID		bigint,
	SeqNum		integer,
	CsvStatLabel	varchar(255),
	CsvFunctionLabel	varchar(255),
	StatSpecCaption	varchar(255),
	FilterGroupToolTip	varchar(255),
	ChangeMsgTimeStamp	bigint,
	StatSpecIndex	integer
);

CREATE TABLE IF NOT EXISTS TestResultStats (
	IID		bigint,
	ts		bigint,
	StatValue	bigint
);

-- Column order matters: ViewTemplateTable.SaveAs copies rows with INSERT ... SELECT and no
-- column list.
CREATE TABLE IF NOT EXISTS ViewTemplates (
	AppId		integer,
	Name		varchar(255),
	StatSourceTypes	varchar(255),
	Enabled		integer,
	UserDefined	integer,
	XmlString	text,
	PRIMARY KEY (AppId, Name)
);

-- The stat instances of a test result as each consumer places them.
CREATE OR REPLACE VIEW vwIID AS
	SELECT i.IID, i.TestResultId, i.FilterListId, m.StatConsumerId, m.SeqNum, i.StatId,
		i.StatSpecIndex, m.ChangeMsgTimeStamp, m.StatSpecCaption,
		m.StatSpecIndex AS statSpecIndex_View, m.FilterGroupToolTip, i.ResultIndex,
		m.CsvStatLabel, m.CsvFunctionLabel
	FROM IID i INNER JOIN ViewIIDMap m ON i.IID = m.IID;

INSERT INTO IdGen (EntityName, NextId) VALUES ('Object', 100000) ON CONFLICT DO NOTHING;

-- The application the server stores its tests and results under (tscs Test.Save/Start).
INSERT INTO Applications_MD (AppId, Name) VALUES (1, 'ZalraRix') ON CONFLICT DO NOTHING;
