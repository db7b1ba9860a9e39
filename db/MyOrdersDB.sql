CREATE TABLE IF NOT EXISTS tblOrderUser (
	nID serial PRIMARY KEY,
	sName text,
	nJobType integer,
	sTransactionActivityID text,
	sTransactionContextID text
);
