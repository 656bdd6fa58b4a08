-- The practice database's schema (plainest working form).
CREATE TABLE insightpm (version INT);
INSERT INTO insightpm VALUES (1);
CREATE TABLE insight_files (name VARCHAR(255) PRIMARY KEY, data LONGBLOB);
