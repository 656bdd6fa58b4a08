-- The practice database's schema (plainest working form).
CREATE TABLE insightpm (version VARCHAR(50));
INSERT INTO insightpm VALUES ('1.0');
CREATE TABLE insight_files (name VARCHAR(255) PRIMARY KEY, data LONGBLOB);
