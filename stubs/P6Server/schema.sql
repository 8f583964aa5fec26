-- Stand-in for the SQL Server database of a Primavera P6 schedule: the tables that 035 reads,
-- in their plainest form. P6Server runs this on its SQLite file at start; the rows are the
-- user's (fill them with the sqlite3 command-line tool or any SQLite client).
CREATE TABLE IF NOT EXISTS PROJECT (
  proj_id INTEGER PRIMARY KEY,
  orig_proj_id INTEGER,
  proj_short_name TEXT
);
CREATE TABLE IF NOT EXISTS PROJWBS (
  wbs_id INTEGER PRIMARY KEY,
  proj_id INTEGER,
  parent_wbs_id INTEGER,
  wbs_short_name TEXT,
  wbs_name TEXT
);
CREATE TABLE IF NOT EXISTS TASK (
  task_id INTEGER PRIMARY KEY,
  wbs_id INTEGER,
  task_code TEXT,
  task_name TEXT,
  target_start_date DATETIME,
  target_end_date DATETIME
);
