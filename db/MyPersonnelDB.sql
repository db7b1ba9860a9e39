CREATE TABLE IF NOT EXISTS tblEmployees (
	nID serial PRIMARY KEY,
	sName text,
	sAddress text,
	nJobType integer,
	sTransactionActivityID text,
	sTransactionContextID text
);
