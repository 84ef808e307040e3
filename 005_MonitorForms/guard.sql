-- Schema of the guard database that the Monitor connects to, with the reference data its code
-- relies on by number: the signal types and their colours, and the change counter's row.
CREATE DATABASE IF NOT EXISTS guard CHARACTER SET utf8mb4;
USE guard;

CREATE TABLE IF NOT EXISTS regions (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL DEFAULT '',
  to_arc INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS receivers (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL DEFAULT '',
  to_arc INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS statuses (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL DEFAULT '',
  active INT NOT NULL DEFAULT 1,
  play INT NOT NULL DEFAULT 1
);

-- schedule holds the working hours as JSON: {"mon_from":"08:00","mon_to":"18:00",...}
CREATE TABLE IF NOT EXISTS objects (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  num VARCHAR(20) NOT NULL,
  name VARCHAR(255) NOT NULL DEFAULT '',
  address VARCHAR(255) NOT NULL DEFAULT '',
  phone VARCHAR(100) NOT NULL DEFAULT '',
  place VARCHAR(255) NOT NULL DEFAULT '',
  info TEXT,
  id_status INT UNSIGNED NOT NULL DEFAULT 0,
  id_region INT UNSIGNED NOT NULL DEFAULT 0,
  is_active INT NOT NULL DEFAULT 1,
  is_service INT NOT NULL DEFAULT 0,
  is_react INT NOT NULL DEFAULT 0,
  is_schedule INT NOT NULL DEFAULT 0,
  schedule TEXT,
  to_arc INT NOT NULL DEFAULT 0,
  KEY (num)
);

CREATE TABLE IF NOT EXISTS zones (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_obj INT UNSIGNED NOT NULL,
  place VARCHAR(255) NOT NULL DEFAULT '',
  zone INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tech (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_master INT NOT NULL DEFAULT 0,
  info VARCHAR(255) NOT NULL DEFAULT '',
  active INT NOT NULL DEFAULT 0,
  price DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS objects_tech (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_object INT UNSIGNED NOT NULL,
  id_tech INT UNSIGNED NOT NULL,
  count INT NOT NULL DEFAULT 0,
  is_own INT NOT NULL DEFAULT 0,
  updated_time DATETIME,
  to_arc INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS signals (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  code_al INT NOT NULL DEFAULT 0,
  msg_al VARCHAR(255) NOT NULL DEFAULT '',
  code_rest INT NOT NULL DEFAULT 0,
  msg_rest VARCHAR(255) NOT NULL DEFAULT '',
  msg_type VARCHAR(50) NOT NULL DEFAULT '',
  test_flag INT NOT NULL DEFAULT 0,
  rest_all INT NOT NULL DEFAULT 0,
  play_alarm INT NOT NULL DEFAULT 0,
  restore_after INT NOT NULL DEFAULT 0,
  restore_time INT NOT NULL DEFAULT 0,
  schedule INT NOT NULL DEFAULT 0
);

-- One object's message for a signal; flag = 1 with time_al while it is in alarm.
CREATE TABLE IF NOT EXISTS messages (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_sig INT UNSIGNED NOT NULL DEFAULT 0,
  id_obj INT UNSIGNED NOT NULL DEFAULT 0,
  is_cid INT NOT NULL DEFAULT 0,
  is_sia INT NOT NULL DEFAULT 0,
  code_al INT NOT NULL DEFAULT 0,
  msg_al VARCHAR(255) NOT NULL DEFAULT '',
  code_rest INT NOT NULL DEFAULT 0,
  msg_rest VARCHAR(255) NOT NULL DEFAULT '',
  sia1 VARCHAR(10) NOT NULL DEFAULT '',
  sia3 VARCHAR(10) NOT NULL DEFAULT '',
  flag INT NOT NULL DEFAULT 0,
  time_al DATETIME,
  is_sch INT NOT NULL DEFAULT 0,
  test_flag INT NOT NULL DEFAULT 0,
  test VARCHAR(10) NOT NULL DEFAULT '',
  is_al_info INT NOT NULL DEFAULT 0,
  is_rest_info INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS notes (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  note_id BIGINT UNSIGNED NOT NULL,
  id_msg INT NOT NULL DEFAULT 0,
  msg_time DATETIME,
  response DATETIME,
  num VARCHAR(20) NOT NULL DEFAULT '',
  user VARCHAR(100) NOT NULL DEFAULT '',
  type VARCHAR(255) NOT NULL DEFAULT '',
  note TEXT,
  patrol VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS objects_troubles (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_obj INT UNSIGNED NOT NULL,
  date_trouble DATETIME NOT NULL,
  date_reason DATETIME,
  trouble VARCHAR(255) NOT NULL DEFAULT '',
  reason VARCHAR(255) NOT NULL DEFAULT '',
  KEY (date_trouble)
);

-- Colours are packed ARGB values as Color.FromArgb(int) takes them; image is the grid's icon.
CREATE TABLE IF NOT EXISTS signals_parameters (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_sig INT UNSIGNED NOT NULL,
  sound VARCHAR(255) NOT NULL DEFAULT '',
  image BLOB,
  al_color INT NOT NULL DEFAULT 0,
  rest_color INT NOT NULL DEFAULT 0
);

-- Archiv is the change counter that the archive window polls; the receivers bump it.
CREATE TABLE IF NOT EXISTS events (
  Archiv BIGINT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS cameras (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL DEFAULT '',
  url VARCHAR(255) NOT NULL DEFAULT '',
  enabled INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS objects_video (
  id INT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  id_camera INT UNSIGNED NOT NULL,
  id_obj INT UNSIGNED NOT NULL,
  zone INT NOT NULL DEFAULT 0
);

-- Template of the monthly archive tables archiv_yyyyMM: one row per signal received.
CREATE TABLE IF NOT EXISTS archiv (
  id BIGINT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
  msg_time DATETIME NOT NULL,
  num VARCHAR(20) NOT NULL,
  id_msg INT NOT NULL DEFAULT 0,
  id_sig INT NOT NULL DEFAULT 0,
  alarm INT NOT NULL DEFAULT 1,
  status INT NOT NULL DEFAULT 0,
  zone INT NOT NULL DEFAULT 0,
  pass INT NOT NULL DEFAULT 100,
  id_receiver INT UNSIGNED NOT NULL DEFAULT 0,
  message VARCHAR(255) NOT NULL DEFAULT '',
  prot INT NOT NULL DEFAULT 0,
  response DATETIME
);

INSERT INTO events (Archiv) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM events);

INSERT IGNORE INTO signals (id, msg_al, msg_rest, rest_all, play_alarm) VALUES
  (1, 'Alarm', 'Alarm restore', 1, 2),
  (2, 'Fire', 'Fire restore', 1, 2),
  (3, 'Panic', 'Panic restore', 1, 2),
  (4, 'Tamper', 'Tamper restore', 1, 2),
  (5, 'Technical problem', 'Technical restore', 1, 1),
  (6, 'Technical problem', 'Technical restore', 1, 1),
  (7, 'AC loss', 'AC restore', 1, 1),
  (8, 'Low battery', 'Battery restore', 1, 1),
  (9, 'Open', 'Close', 1, 1),
  (11, 'Test', 'Test', 0, 0),
  (12, 'Alarm', 'Alarm restore', 1, 2),
  (13, 'Alarm', 'Alarm restore', 1, 2),
  (14, 'Communication', 'Communication restore', 0, 0),
  (15, 'Technical problem', 'Technical restore', 1, 1),
  (16, 'Test', 'Test', 0, 0),
  (17, 'Out of schedule', 'In schedule', 0, 2),
  (19, 'Alarm', 'Alarm restore', 1, 2),
  (20, 'Tamper', 'Tamper restore', 1, 2),
  (21, 'Communication', 'Communication restore', 0, 0),
  (23, 'Medical', 'Medical restore', 1, 2),
  (24, 'Alarm', 'Alarm restore', 1, 2);

INSERT IGNORE INTO signals_parameters (id, id_sig, al_color, rest_color) VALUES
  (1, 1, -16192, -4128832), (2, 2, -12160, -4128832), (3, 3, -16192, -4128832),
  (4, 4, -16192, -4128832), (5, 5, -96, -4128832), (6, 6, -96, -4128832),
  (7, 7, -96, -4128832), (8, 8, -96, -4128832), (9, 9, -4137217, -4128832),
  (11, 11, -4137217, -4137217), (12, 12, -16192, -4128832), (13, 13, -16192, -4128832),
  (14, 14, -4137217, -4137217), (15, 15, -96, -4128832), (16, 16, -4137217, -4137217),
  (17, 17, -16192, -4128832), (19, 19, -16192, -4128832), (20, 20, -16192, -4128832),
  (21, 21, -4137217, -4137217), (23, 23, -16192, -4128832), (24, 24, -16192, -4128832);
