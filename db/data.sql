-- First data: licence rows without a key, company 0001 with site 0001, one user, the calendar of
-- the year 2026 (periods run July to June), the installation parameters and two voucher types.

-- Licence. Row 0 is the licensee, row 1 the company names allowed (';'-separated), row 12 the
-- number of companies allowed. A row named LicKey holds the key; there is none.
INSERT INTO ENT_LIC (NSEQ, NNAME, NKEY) VALUES
    (0, 'Demo Company', ''),
    (1, 'CompanyNames', 'Demo Company'),
    (2, 'ExpiryDate', '31-12-2027'),
    (3, 'Users', '5'),
    (4, 'Sites', '1'),
    (5, 'GL', '1'),
    (6, 'AP', '1'),
    (7, 'AR', '1'),
    (8, 'FA', '0'),
    (9, 'PF', '0'),
    (10, 'ROPS', '0'),
    (11, 'INV', '0'),
    (12, 'Companies', '1');

INSERT INTO GL_COINFO (CI_CODE, CI_NAME, CI_SHORTNAME, CI_INACTIVE, CI_CREATEDBY, CI_CREATEDWHEN) VALUES
    ('0001', 'Demo Company', 'DEMO', '1', 'admin', NOW());

INSERT INTO GL_SITES (SI_CO_CODE, SI_CODE, SI_DESC, SI_ACTIVE, SI_SITE_CODE, SI_LEVEL, SI_PACKETRECVD, SI_PACKETSENT) VALUES
    ('0001', '0001', 'Head Office', '1', '0001', '0', 0, 0);

INSERT INTO GI_USERS (USR_ID, USR_NAME, USR_CRNT_CO_CODE, USR_DBSITE, USR_CRNT_YEAR, USR_CRNT_PER, USR_ACTIVE_TAG, USR_SITE_ADMIN, USR_LANGUAGE, USR_CREATEDBY, USR_CREATEDWHEN) VALUES
    ('admin', 'Administrator', '0001', '0001', '2026', 1, '1', '1', 0, 'admin', NOW());

INSERT INTO GL_CALENDAR (CL_CO_CODE, CL_SITE_CODE, CL_TITLE, CL_YEAR, CL_PER, CL_ST_DT, CL_END_DT, CL_CLOSED, CL_CLOSED_PF, CL_CLOSED_PKG, CL_DISPLAY_YEAR, CL_CREATEDBY, CL_CREATEDWHEN) VALUES
    ('0001', '0001', 'JULY', '2026', 1, '2026-07-01', '2026-07-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'AUGUST', '2026', 2, '2026-08-01', '2026-08-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'SEPTEMBER', '2026', 3, '2026-09-01', '2026-09-30', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'OCTOBER', '2026', 4, '2026-10-01', '2026-10-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'NOVEMBER', '2026', 5, '2026-11-01', '2026-11-30', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'DECEMBER', '2026', 6, '2026-12-01', '2026-12-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'JANUARY', '2026', 7, '2027-01-01', '2027-01-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'FEBRUARY', '2026', 8, '2027-02-01', '2027-02-28', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'MARCH', '2026', 9, '2027-03-01', '2027-03-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'APRIL', '2026', 10, '2027-04-01', '2027-04-30', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'MAY', '2026', 11, '2027-05-01', '2027-05-31', '0', '0', '0', '2026-27', 'admin', NOW()),
    ('0001', '0001', 'JUNE', '2026', 12, '2027-06-01', '2027-06-30', '0', '0', '0', '2026-27', 'admin', NOW());

-- Account codes of four levels (2-2-3-4), cost centres of two (2-3), two decimals.
INSERT INTO GL_PARAMETERS (PAR_SITECODE, PAR_CO_NAME, PAR_NO_OF_SITES, PAR_NO_OF_USERS, PAR_PWDMIN_LEN,
    PAR_ACC_CODE_TYPE, PAR_NO_OF_LVL, PAR_LVL1_SIZE, PAR_LVL2_SIZE, PAR_LVL3_SIZE, PAR_LVL4_SIZE,
    PAR_LEVELSEPARATOR, PAR_ACC_EDIT_MASK,
    PAR_COSTCNTR, PAR_COSTCNTNAME, PAR_CC_CODETYPE, PAR_CC_NOOFLVLS, PAR_CC_LVL1SIZE, PAR_CC_LVL2SIZE,
    PAR_CC_LVLSEPAR, PAR_CC_MASK,
    PAR_NO_OF_DEC, PAR_NO_OF_DEC_QTY, PAR_NO_OF_DEC_RATE, PAR_NO_OF_DEC_RATE_FA, PAR_NO_OF_DEC_FC, PAR_NO_OF_DEC_FA,
    PAR_BASE_CURR_CODE, PAR_MULTI_CURR_TAG, PAR_NO_OF_REP_CURR, PAR_EXCH_RATE_BASE, PAR_CCW_FC, PAR_BANK_INFO,
    PAR_ISANALYSIS1, PAR_ISANALYSIS2, PAR_ISANALYSIS3, PAR_ISANALYSIS4, PAR_ISANALYSIS5,
    PAR_ANALYSIS1, PAR_ANALYSIS2, PAR_ANALYSIS3, PAR_ANALYSIS4, PAR_ANALYSIS5,
    PAR_QUANTITY, PAR_REF1, PAR_REF2, PAR_REF3, PAR_REFNAME1, PAR_REFNAME2, PAR_REFNAME3,
    PAR_PARTY, PAR_PARTYNAME, PAR_CUSTSUP_MSK_ACP, PAR_PRD_EDT_MSK_ACP, PAR_LINKWITH_ACP, PAR_KNOCKOFF_VOUCHER,
    PAR_YEARFORMAT, PAR_GLINSTALLED, PAR_ACPINSTALLED, PAR_APINSTALLED, PAR_ACRINSTALLED, PAR_ARINSTALLED,
    PAR_FAINSTALLED, PAR_PFINSTALLED, PAR_ROPSINSTALLED, PAR_INVINSTALLED, PAR_WH_TAX_TAG, PAR_SYS_ALERT) VALUES
    ('0001', 'Demo Company', 1, 5, 4,
    'N', 4, 2, 2, 3, 4,
    '-', '##-##-###-####',
    '1', 'Cost Center', 'N', 2, 2, 3,
    '-', '##-###',
    2, 2, 4, 2, 2, 2,
    '0001', '0', 1, '1', '0', '0',
    '0', '0', '0', '0', '0',
    'Analysis 1', 'Analysis 2', 'Analysis 3', 'Analysis 4', 'Analysis 5',
    '0', '0', '0', '0', 'Reference 1', 'Reference 2', 'Reference 3',
    '1', 'Party', '0', '0', '#', 0,
    '####-##', '1', '1', '1', '1', '1',
    '0', '0', '0', '0', '0', '0');

INSERT INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE,
    VT_SITE_CODE, VT_AUTO_NO, VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS, VT_CREATEDBY, VT_CREATEDWHEN) VALUES
    ('0001', 'JV', 'Journal Voucher', 'JV', '1', '1', '1', '0001', '1', '1', '1', '0', 'admin', NOW()),
    ('0001', 'CPV', 'Cash Payment Voucher', 'CPV', '1', '1', '1', '0001', '1', '1', '1', '0', 'admin', NOW());

INSERT INTO GI_SCRIPTNO (SCR_NO) VALUES (0);

-- Certificate texts.
INSERT IGNORE INTO GL_TAXCERTTEXT (DO_SER_NO, DO_DESC, DO_TEXT, DO_PRNDATE, DO_REF, DO_NAME, DO_DESIGNATION) VALUES
('1', 'Certificate of tax deduction', 'Certified that the sum shown has been deducted as income tax and paid to the treasury.', '01-07-2026', 'TC-01', 'Accounts Manager', 'Manager Finance'),
('2', 'Certificate of sales tax withheld', 'Certified that the sales tax shown has been withheld and deposited.', '01-07-2026', 'TC-02', 'Chief Accountant', 'Chief Accountant');

-- Preferences of the demo company.
INSERT IGNORE INTO GL_PREFMASTER (PF_CO_CODE, PF_SITE_CODE, PF_APPCODE, PF_PRGCODE, PF_PRGDESC) VALUES
('0001', '0001', '00', 'VOUCHER', 'Voucher Entry'),
('0001', '0001', '00', 'REPORTS', 'Reports');
INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) VALUES
('0001', '0001', '00', 'VOUCHER', 'AUTOPOST', 'Post vouchers when saved', 'C', '0'),
('0001', '0001', '00', 'VOUCHER', 'NARRATION', 'Default narration', 'T', ''),
('0001', '0001', '00', 'REPORTS', 'SHOWZERO', 'Show accounts with zero balance', 'C', '1'),
('0001', '0001', '00', 'REPORTS', 'FOOTER', 'Report footer text', 'T', 'Computer generated report');

-- Analyses 1 to 4 switched on, each with a four-character code mask.
UPDATE GL_PARAMETERS SET PAR_ISANALYSIS1 = '1', PAR_ISANALYSIS2 = '1', PAR_ISANALYSIS3 = '1', PAR_ISANALYSIS4 = '1',
    PAR_ANALYSIS1_MSK = IFNULL(PAR_ANALYSIS1_MSK, 'aaaa'), PAR_ANALYSIS2_MSK = IFNULL(PAR_ANALYSIS2_MSK, 'aaaa'),
    PAR_ANALYSIS3_MSK = IFNULL(PAR_ANALYSIS3_MSK, 'aaaa'), PAR_ANALYSIS4_MSK = IFNULL(PAR_ANALYSIS4_MSK, 'aaaa'),
    PAR_ANALYSIS5_MSK = IFNULL(PAR_ANALYSIS5_MSK, 'aaaa');

-- User groups and employees of the demo company.
INSERT IGNORE INTO GI_USERGROUP (UG_CODE, UG_DESC) VALUES ('01', 'Administrators'), ('02', 'Accountants'), ('03', 'Viewers');
INSERT IGNORE INTO PR_EMPLOYEE (PR_CO_CODE, PR_CODE, PR_DESC) VALUES ('0001', '0001', 'Office Manager'), ('0001', '0002', 'Chief Accountant');

-- Supplier and customer codes: four levels of 2, 2, 2 and 3 digits.
UPDATE GL_PARAMETERS SET PAR_CUSTSUP_MSK_ACP = '99-99-99-999' WHERE IFNULL(PAR_CUSTSUP_MSK_ACP, '0') = '0';

-- Installation parameters: codes are masked with '#' (one per digit), up to 10 sites.
UPDATE GL_PARAMETERS SET PAR_ACC_EDIT_MASK = '#', PAR_CC_MASK = '#', PAR_NO_OF_SITES = 10 WHERE PAR_SITECODE = '0001';

-- Licence: three companies, by these names.
UPDATE ENT_LIC SET NKEY = 'Demo Company;Second Company;Third Company' WHERE NNAME = 'CompanyNames';
UPDATE ENT_LIC SET NKEY = '3' WHERE NNAME = 'Companies';

-- The built-in super user, whom every voucher type authorises.
INSERT IGNORE INTO GI_USERS (USR_ID, USR_NAME, USR_CRNT_CO_CODE, USR_DBSITE, USR_ACTIVE_TAG) VALUES ('SUPER', 'SUPER', '0001', '0001', '1');

-- Product codes: two levels of 2 and 3 digits.
UPDATE GL_PARAMETERS SET PAR_PRD_EDT_MSK_ACP = '99-999' WHERE IFNULL(PAR_PRD_EDT_MSK_ACP, '0') = '0';

-- Documents whose numbering, verification and authorities the document setup keeps.
INSERT IGNORE INTO PKG_DOCSETUP (DS_CO_CODE, DS_SITE_CODE, DS_DOCNO, DS_DOCNAME, DS_AUTOGEN, DS_INITLZONPER, DS_VERSEQ) VALUES
    ('0001', '0001', 1, 'Supplier Bill', '1', '0', '1'),
    ('0001', '0001', 2, 'Supplier Payment', '1', '0', '1'),
    ('0001', '0001', 3, 'Debit Note', '1', '0', '1'),
    ('0001', '0001', 4, 'Credit Note', '1', '0', '1');

-- Supplier opening bills (195) and opening debit notes (204): numbered automatically per year.
INSERT IGNORE INTO PKG_DOCSETUP (DS_CO_CODE, DS_SITE_CODE, DS_DOCNO, DS_DOCNAME, DS_AUTOGEN, DS_INITLZONPER, DS_VERSEQ) VALUES
    ('0001', '0001', 195, 'Supplier Opening Bill', '1', '0', '1'),
    ('0001', '0001', 204, 'Supplier Opening Debit Note', '1', '0', '1');
INSERT IGNORE INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN, DSD_INITLZONPER) VALUES
    ('0001', '0001', 195, '1', 'Opening Bill', '99999999', 'OB', '1', '0'),
    ('0001', '0001', 204, '1', 'Opening Debit Note', '99999999', 'OD', '1', '0');

-- Supplier credit vouchers (205): numbered automatically per year.
INSERT IGNORE INTO PKG_DOCSETUP (DS_CO_CODE, DS_SITE_CODE, DS_DOCNO, DS_DOCNAME, DS_AUTOGEN, DS_INITLZONPER, DS_VERSEQ) VALUES
    ('0001', '0001', 205, 'Supplier Credit Voucher', '1', '0', '1');
INSERT IGNORE INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN, DSD_INITLZONPER) VALUES
    ('0001', '0001', 205, '1', 'Credit Voucher', '99999999', 'CV', '1', '0');

-- Tax payment receipt challans: the print layout (1 the challan of the tax lines picked, else
-- format 2) and whether the from-date may be changed, kept on the preferences screen.
INSERT IGNORE INTO GL_PREFMASTER (PF_CO_CODE, PF_SITE_CODE, PF_APPCODE, PF_PRGCODE, PF_PRGDESC) VALUES
('0001', '0001', '06', 'TPRC', 'Tax Payment Receipt Challans');
INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) VALUES
('0001', '0001', '06', 'TPRC', '0000000100', 'Print the challan of the tax lines picked', 'C', '0'),
('0001', '0001', '06', 'TPRC', '0000000400', 'From date may be changed', 'C', '0');

-- Year end: the retained-earnings account its closing voucher credits with the year's income less
-- expenses, kept on the preferences screen.
INSERT IGNORE INTO GL_PREFMASTER (PF_CO_CODE, PF_SITE_CODE, PF_APPCODE, PF_PRGCODE, PF_PRGDESC) VALUES
('0001', '0001', 'GL', 'GLSY', 'General Ledger System');
INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE) VALUES
('0001', '0001', 'GL', 'GLSY', '0000001200', 'Retained earnings account', 'T', '');

-- The base currency the parameters name (PAR_BASE_CURR_CODE), reporting currency 1.
INSERT IGNORE INTO GL_CURRRATE (CR_CO_CODE, CR_SITE_CODE, CR_CODE, CR_TITLE, CR_SYMBOL, CR_FRAC_NAME, CR_REP_CURRNO, CR_EXCH_RATE, CR_CREATEDWHEN) VALUES
    ('0001', '0001', '0001', 'Rupee', 'Rs', 'Paisa', 1, 1, NOW());

-- Customer opening invoices (206) and opening credit vouchers (203): numbered automatically per year.
INSERT IGNORE INTO PKG_DOCSETUP (DS_CO_CODE, DS_SITE_CODE, DS_DOCNO, DS_DOCNAME, DS_AUTOGEN, DS_INITLZONPER, DS_VERSEQ) VALUES
    ('0001', '0001', 206, 'Customer Opening Invoice', '1', '0', '1'),
    ('0001', '0001', 203, 'Customer Opening Credit Voucher', '1', '0', '1');
INSERT IGNORE INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN, DSD_INITLZONPER) VALUES
    ('0001', '0001', 206, '1', 'Opening Invoice', '99999999', 'OI', '1', '0'),
    ('0001', '0001', 203, '1', 'Opening Credit Voucher', '99999999', 'OC', '1', '0');
-- Receipts from customers (181) and customer debit vouchers (202): numbered automatically per year; sales invoices
-- (206) make their vouchers of type SI, a receivable voucher type.
INSERT IGNORE INTO PKG_DOCSETUP (DS_CO_CODE, DS_SITE_CODE, DS_DOCNO, DS_DOCNAME, DS_AUTOGEN, DS_INITLZONPER, DS_VERSEQ) VALUES
    ('0001', '0001', 181, 'Customer Receipt', '1', '0', '1'),
    ('0001', '0001', 202, 'Customer Debit Voucher', '1', '0', '1');
INSERT IGNORE INTO PKG_DOCSETUP_DTL (DSD_CO_CODE, DSD_SITE_CODE, DSD_DOCID, DSD_TYPE_CODE, DSD_DOCNAME, DSD_MASK, DSD_PREFIX, DSD_AUTOGEN, DSD_INITLZONPER) VALUES
    ('0001', '0001', 181, '1', 'Receipt', '99999999', 'RC', '1', '0'),
    ('0001', '0001', 202, '1', 'Debit Voucher', '99999999', 'DV', '1', '0');
INSERT IGNORE INTO GL_VCHRTYPE (VT_CO_CODE, VT_CODE, VT_TITLE, VT_SHORT_NAME, VT_SYSTYPE, VT_SYSTYPE_PRN, VT_ACTIVE,
    VT_SITE_CODE, VT_AUTO_NO, VT_SHOW_VCHRNUMBER, VT_INIT_AT_PER_END, VT_POST_STATUS, VT_CREATEDBY, VT_CREATEDWHEN) VALUES
    ('0001', 'SI', 'Sales Invoice', 'SI', '2', '2', '1', '0001', '1', '1', '1', '0', 'admin', NOW());
UPDATE PKG_DOCSETUP_DTL SET DSD_VCHRTYPE = 'SI' WHERE DSD_CO_CODE = '0001' AND DSD_DOCID = 206 AND DSD_TYPE_CODE = '1';
-- The year end of 2026 has not been run.
INSERT IGNORE INTO GL_YEAREND (YR_CO_CODE, YR_YEAR, YR_DESC, YR_STATUS, YR_EXECUTED, YR_CLOSED_PKG, YR_NO_OF_PER, YR_YEARFORMAT, YR_CREATEDBY, YR_CREATEDWHEN) VALUES
    ('0001', '2026', '', '0', '0', '0', 12, '####-##', 'admin', NOW());
