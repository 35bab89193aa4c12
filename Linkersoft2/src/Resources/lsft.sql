-- The installed database (Resources\lsft.accdb), built from this file by the build with sqlite3.
CREATE TABLE Versions (ID INTEGER PRIMARY KEY, Version TEXT);
CREATE TABLE ControllerVars (VarID INTEGER PRIMARY KEY, ControllerID INTEGER, LnetVar INTEGER, Description TEXT, Writeable BOOLEAN, Multiplier INTEGER, Offset INTEGER, Units TEXT, LoLim INTEGER, HiLim INTEGER, LoAppend INTEGER, HiAppend INTEGER, MinVersion INTEGER, WriteDefaultButDoNotVerify BOOLEAN, DefaultVal INTEGER NULL, Enumerated BOOLEAN);
CREATE TABLE ControllerStringEnums (ID INTEGER PRIMARY KEY, VarID INTEGER, EnumText TEXT, EnumStr TEXT);
CREATE TABLE PgmBalance (BalanceRowID INTEGER PRIMARY KEY, ControllerID INTEGER, RowNumber INTEGER, LnetVar INTEGER);
CREATE TABLE PgmBalanceCond (ConditionID INTEGER PRIMARY KEY, BalanceRowID INTEGER, CondVar INTEGER, CondVal INTEGER);
CREATE TABLE Sequences (SeqID INTEGER PRIMARY KEY, ControllerID INTEGER, SeqNumber INTEGER, Category TEXT, Description TEXT, ImagePath TEXT, MinVersion INTEGER);
CREATE TABLE SequenceVars (SeqVarID INTEGER PRIMARY KEY, SeqID INTEGER, LnetVar INTEGER, LnetVal INTEGER);
CREATE TABLE CalibrationRow (CalibrationRowID INTEGER PRIMARY KEY, ControllerID INTEGER, RowNumber INTEGER, LnetVar INTEGER, VisibleByDefault BOOLEAN, MinVersion INTEGER);
CREATE TABLE CalibrationRowOperator (CalibrationRowOperatorID INTEGER PRIMARY KEY, CalibrationRowID INTEGER, Operator TEXT);
CREATE TABLE CalibrationRowCondition (CalibrationRowConditionID INTEGER PRIMARY KEY, CalibrationRowOperatorID INTEGER, LnetVar INTEGER, LnetVal INTEGER, Equality BOOLEAN);
CREATE TABLE Overrides (OverrideID INTEGER PRIMARY KEY, ControllerID INTEGER, MinVersion INTEGER);
CREATE TABLE OverrideAction (OverrideActionID INTEGER PRIMARY KEY, OverrideID INTEGER, LnetVar INTEGER, Field TEXT, FieldVal TEXT);
CREATE TABLE OverrideOperator (OverrideOperatorID INTEGER PRIMARY KEY, OverrideID INTEGER, Operator TEXT);
CREATE TABLE OverrideCondition (OverrideConditionID INTEGER PRIMARY KEY, OverrideOperatorID INTEGER, LnetVar INTEGER, LnetVal INTEGER, Equality BOOLEAN);

INSERT INTO Versions VALUES (1, '1.0'), (2, '1.1');

-- Model 1 (PIC). Variable 20 exists from firmware 200 on; variable 21 has a row per firmware.
INSERT INTO ControllerVars VALUES
(1, 1, 0, 'Space Temperature', 0, 1, 0, '°F', 0, 0, 0, 0, 0, 0, NULL, 0),
(2, 1, 1, 'Space Setpoint', 1, 1, 0, '°F', 50, 90, 0, 0, 0, 0, NULL, 0),
(3, 1, 2, 'Supply Air Temperature', 0, 1, 0, '°F', 0, 0, 0, 0, 0, 0, NULL, 0),
(4, 1, 3, 'Return Air Temperature', 0, 1, 0, '°F', 0, 0, 0, 0, 0, 0, NULL, 0),
(5, 1, 4, 'Outdoor Air Temperature', 0, 1, 0, '°F', 0, 0, 0, 0, 0, 0, NULL, 0),
(6, 1, 5, 'Controller Model', 0, 1, 0, '', 0, 0, 0, 0, 0, 0, NULL, 0),
(7, 1, 6, 'Network Address', 1, 1, 0, '', 1, 254, 0, 0, 0, 0, NULL, 0),
(8, 1, 7, 'Operating Mode', 1, 1, 0, '', 0, 3, 0, 0, 0, 0, NULL, 1),
(9, 1, 8, 'Firmware Version', 0, 1, 0, '', 0, 0, 0, 0, 0, 0, NULL, 0),
(10, 1, 9, 'Occupied Heating Setpoint', 1, 1, 0, '°F', 50, 80, 0, 0, 0, 0, NULL, 0),
(11, 1, 10, 'Occupied Cooling Setpoint', 1, 1, 0, '°F', 65, 90, 0, 0, 0, 0, NULL, 0),
(12, 1, 11, 'Unoccupied Heating Setpoint', 1, 1, 0, '°F', 45, 75, 0, 0, 0, 0, NULL, 0),
(13, 1, 12, 'Termperature Units', 1, 1, 0, '°', 0, 1, 0, 0, 0, 0, NULL, 1),
(14, 1, 13, 'Fan Mode', 1, 1, 0, '', 0, 1, 0, 0, 0, 0, NULL, 1),
(15, 1, 14, 'Damper Position', 0, 1, 0, '%', 0, 0, 0, 0, 0, 0, NULL, 0),
(16, 1, 15, 'Minimum Damper Position', 1, 1, 0, '%', 0, 100, 0, 0, 0, 0, NULL, 0),
(17, 1, 16, 'Maximum Damper Position', 1, 1, 0, '%', 0, 100, 0, 0, 0, 0, NULL, 0),
(18, 1, 17, 'Airflow', 0, 1, 0, 'cfm', 0, 0, 0, 0, 0, 0, NULL, 0),
(19, 1, 18, 'Flow Units', 1, 1, 0, 'cfm', 0, 1, 0, 0, 0, 0, NULL, 1),
(20, 1, 19, 'Minimum Airflow', 1, 1, 0, 'cfm', 0, 2000, 0, 0, 0, 0, NULL, 0),
(21, 1, 20, 'Heating Airflow', 1, 1, 0, 'cfm', 0, 2000, 0, 0, 200, 0, NULL, 0),
(22, 1, 21, 'Box Size (old firmware)', 1, 1, 0, 'in', 4, 16, 0, 0, 0, 0, NULL, 0),
(23, 1, 21, 'Box Size', 1, 1, 0, 'in', 4, 16, 0, 0, 100, 0, NULL, 0),
(24, 1, 22, 'K Factor', 1, 1, 0, '', 100, 3000, 0, 0, 0, 0, NULL, 0),
(25, 1, 23, 'Reheat Type', 1, 1, 0, '', 0, 2, 0, 0, 0, 0, NULL, 1),
(26, 1, 24, 'Reheat Stages', 1, 1, 0, '', 0, 3, 0, 0, 0, 0, NULL, 0),
(27, 1, 25, 'Valve Position', 0, 1, 0, '%', 0, 0, 0, 0, 0, 0, NULL, 0),
(28, 1, 26, 'Space Temperature Offset', 1, 1, 0, '°F', -10, 10, 0, 0, 0, 0, NULL, 0),
(29, 1, 27, 'Supply Temperature Offset', 1, 1, 0, '°F', -10, 10, 0, 0, 0, 0, NULL, 0),
(30, 1, 28, 'Airflow Calibration Factor', 1, 1, 0, '%', 50, 150, 0, 0, 0, 0, NULL, 0),
(31, 1, 29, 'Zero Calibration', 1, 1, 0, '', 0, 1, 0, 0, 0, 1, 0, 1),
(32, 1, 30, 'Balance Mode', 1, 1, 0, '', 0, 3, 0, 0, 0, 0, NULL, 1),
(33, 1, 31, 'Balance Airflow Reading', 0, 1, 0, 'cfm', 0, 0, 0, 0, 0, 0, NULL, 0),
(34, 1, 32, 'Balance Target', 1, 1, 0, 'cfm', 0, 2000, 0, 0, 0, 0, NULL, 0),
(35, 1, 33, 'Occupancy', 0, 1, 0, '', 0, 0, 0, 0, 0, 0, NULL, 1),
(36, 1, 34, 'Schedule Override Time', 1, 1, 0, 'min', 0, 240, 0, 0, 0, 0, NULL, 0),
(37, 1, 35, 'Alarm Status', 0, 1, 0, '', 0, 0, 0, 0, 0, 0, NULL, 0),
(38, 1, 36, 'Alarm Delay', 1, 1, 0, 'min', 0, 60, 0, 0, 0, 0, NULL, 0),
(39, 1, 37, 'Heating Gain', 1, 1, 0, '', 1, 100, 0, 0, 0, 0, NULL, 0),
(40, 1, 38, 'Cooling Gain', 1, 1, 0, '', 1, 100, 0, 0, 0, 0, NULL, 0),
(41, 1, 39, 'Integral Time', 1, 1, 0, 's', 1, 600, 0, 0, 0, 0, NULL, 0),
-- Model 7 (PRTU), which this version of Linkersoft2 does not support; its rows start at variable 2.
(42, 7, 2, 'Supply Air Temperature', 0, 1, 0, '°F', 0, 0, 0, 0, 0, 0, NULL, 0);

INSERT INTO ControllerStringEnums VALUES
(1, 8, 'Off', '0'), (2, 8, 'Heat', '1'), (3, 8, 'Cool', '2'), (4, 8, 'Auto', '3'),
(5, 13, 'Fahrenheit', '0'), (6, 13, 'Celsius', '1'),
(7, 14, 'Auto', '0'), (8, 14, 'On', '1'),
(9, 19, 'cfm', '0'), (10, 19, 'L/sec', '1'),
(11, 25, 'None', '0'), (12, 25, 'Electric', '1'), (13, 25, 'Hot Water', '2'),
(14, 31, 'Idle', '0'), (15, 31, 'Start', '1'),
(16, 32, 'Off', '0'), (17, 32, 'Minimum Flow', '1'), (18, 32, 'Maximum Flow', '2'), (19, 32, 'Heating Flow', '3'),
(20, 35, 'Unoccupied', '0'), (21, 35, 'Occupied', '1');

-- Rows 8 and 10 are hidden by default and show when their conditions hold; row 9 hides when
-- its condition holds; row 12 needs firmware 200.
INSERT INTO CalibrationRow VALUES
(1, 1, 1, 0, 1, 0), (2, 1, 2, 26, 1, 0), (3, 1, 3, 2, 1, 0), (4, 1, 4, 27, 1, 0),
(5, 1, 5, 17, 1, 0), (6, 1, 6, 28, 1, 0), (7, 1, 7, 19, 1, 0), (8, 1, 8, 25, 0, 0),
(9, 1, 9, 24, 1, 0), (10, 1, 10, 34, 0, 0), (11, 1, 11, 29, 1, 0), (12, 1, 12, 20, 1, 200);
INSERT INTO CalibrationRowOperator VALUES (1, 8, 'AND'), (2, 9, 'OR'), (3, 10, 'AND');
INSERT INTO CalibrationRowCondition VALUES
(1, 1, 23, 2, 1), (2, 1, 25, 0, 0), (3, 2, 23, 0, 1), (4, 2, 23, 1, 1), (5, 3, 33, 1, 1);

-- Override 1 holds while the reheat is hot water; override 2 waits for operating mode 3.
INSERT INTO Overrides VALUES (1, 1, 100), (2, 1, 0);
INSERT INTO OverrideAction VALUES
(1, 1, 19, 'Description', 'Minimum Cooling Airflow'), (2, 1, 19, 'HiLim', '1500'), (3, 2, 28, 'Writeable', 'False');
INSERT INTO OverrideOperator VALUES (1, 1, 'AND'), (2, 2, 'OR');
INSERT INTO OverrideCondition VALUES (1, 1, 23, 2, 1), (2, 2, 7, 3, 1);

INSERT INTO Sequences VALUES
(1, 1, 1, 'Balance', 'Minimum flow', 'Resources\sequence.png', 0),
(2, 1, 2, 'Balance', 'Maximum flow', '', 0),
(3, 1, 3, 'Service', 'Check the wiring', '', 0),
(4, 1, 4, 'Service', 'Heating flow', '', 200);
INSERT INTO SequenceVars VALUES (1, 1, 30, 1), (2, 1, 32, 200), (3, 2, 30, 2), (4, 2, 32, 900), (5, 4, 30, 3);

-- Row 4 shows only while the reheat is electric.
INSERT INTO PgmBalance VALUES (1, 1, 1, 30), (2, 1, 2, 31), (3, 1, 3, 32), (4, 1, 4, 24), (5, 1, 5, 19);
INSERT INTO PgmBalanceCond VALUES (1, 4, 23, 1);
