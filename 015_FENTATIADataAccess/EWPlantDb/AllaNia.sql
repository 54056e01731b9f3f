-- Schema of the plant database <exe dir>/EWPlantDb/AllaNia.db that the Modbus compile fills (017
-- ModbusDrivers.Compile through PlantDbManager/DbPlantQueries.cs), empty. Columns are those the queries write;
-- EWparam_c is written by position only, so its 25 columns after id are named c01..c25 here. The driver tables
-- (DriverTablesInsert) are those of the driver-editor database, whose digital warnings the compile reads in six
-- more languages. AllaNia.db beside this file is made with:
--   cat ../EWDriverEditorDb/EWdrveditor.sql AllaNia.sql | sqlite3 AllaNia.db
CREATE TABLE EWplantinfo (id INTEGER PRIMARY KEY, nome TEXT, localizzazione TEXT, proprieta TEXT, aziendainstallatrice TEXT, datainstallazioneesolar TEXT, currency TEXT, latitudine REAL, longitudine REAL);
CREATE TABLE EWparam_c (id INTEGER PRIMARY KEY, c01, c02, c03, c04, c05, c06, c07, c08, c09, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25);
CREATE TABLE EWcfgconverter (idconverter INTEGER PRIMARY KEY, protocol INTEGER, name TEXT, enable INTEGER, address TEXT, port INTEGER, timeout INTEGER, notes TEXT);
CREATE TABLE EWcfgconfig (idconfig INTEGER PRIMARY KEY, iddrvhash TEXT, iddriver INTEGER, iddrvconfig INTEGER, configcrc INTEGER);
CREATE TABLE EWcfginstrum (idinstrum INTEGER, iddrvhash TEXT, idgroup INTEGER, iddrvgroup INTEGER, iddriver INTEGER, driverversion TEXT, idzone INTEGER, autoscan INTEGER, slavemodbus INTEGER, idcomport INTEGER, ethernetadd TEXT, saveinterval INTEGER, imgsmall TEXT, imgbig TEXT, name TEXT, instrumname TEXT, enable INTEGER, consumed INTEGER, instrumtype INTEGER, configM TEXT, notes TEXT, errskipthres INTEGER, errskipcount INTEGER, actotal INTEGER, accontribute INTEGER, virtual INTEGER, baudrate INTEGER, paritybit INTEGER, databit INTEGER, stopbit INTEGER, interframetime INTEGER, addr1 INTEGER, addr2 INTEGER, addrstr TEXT, enmbmap INTEGER, modbusvirt INTEGER, enmbmapTmp INTEGER, modbusvirtTmp INTEGER, substitution INTEGER, timeout INTEGER, idconverter INTEGER, instweight INTEGER, phaseid INTEGER, idconfig INTEGER, sin INTEGER, delayOnFrameReplay INTEGER, delayOnSlaveChange INTEGER, delayOnTcpReConnection INTEGER, frameRepetitionOnError INTEGER, mapoffset INTEGER);
CREATE TABLE EWcfgsuperframe (idconfig INTEGER, idsupframe INTEGER, framename TEXT, iddrvsuperframe INTEGER, enable INTEGER);
CREATE TABLE EWcfgframes (idinstrum INTEGER, framename TEXT, enable INTEGER, idsupframe INTEGER, UNIQUE (idinstrum, framename));
CREATE TABLE EWcfgvars (idinstrum INTEGER, varname TEXT, enable INTEGER, subaddr INTEGER);
CREATE TABLE EWgencounter (idinstrum INTEGER, enable1 INTEGER, description1 TEXT, engunit1 TEXT, decpos1 INTEGER, enable2 INTEGER, description2 TEXT, engunit2 TEXT, decpos2 INTEGER, enable3 INTEGER, description3 TEXT, engunit3 TEXT, decpos3 INTEGER);
CREATE TABLE EWinstrumsignals (idinstrum INTEGER, varname TEXT, idsignal INTEGER);
CREATE TABLE EWcfgdigitwarns (idinstrum INTEGER, varname TEXT, multivalue INTEGER, english TEXT, italian TEXT, german TEXT, spanish TEXT, french TEXT, slovene TEXT, czech TEXT, slovak TEXT, chinese TEXT, chinese_s TEXT, polish TEXT, greek TEXT, turkish TEXT, romanian TEXT, japanese TEXT, swedish TEXT, finnish TEXT, portuguese TEXT, farsi TEXT, dutch TEXT, norwegian TEXT, russian TEXT, dansk TEXT);
ALTER TABLE EWdriverdigitwarns ADD COLUMN portuguese TEXT;
ALTER TABLE EWdriverdigitwarns ADD COLUMN farsi TEXT;
ALTER TABLE EWdriverdigitwarns ADD COLUMN dutch TEXT;
ALTER TABLE EWdriverdigitwarns ADD COLUMN norwegian TEXT;
ALTER TABLE EWdriverdigitwarns ADD COLUMN russian TEXT;
ALTER TABLE EWdriverdigitwarns ADD COLUMN dansk TEXT;
