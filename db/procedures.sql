-- The stored procedures the voucher type data layer calls.

DELIMITER //

-- Voucher types of one system type, for the cancel voucher type list.
DROP PROCEDURE IF EXISTS GL_ACC_VCHRTYP_GET_CANCEL //
CREATE PROCEDURE GL_ACC_VCHRTYP_GET_CANCEL(IN sys_code VARCHAR(50), IN usr_id VARCHAR(20))
BEGIN
    SELECT t.VT_CODE, t.VT_TITLE, t.VT_CO_CODE
      FROM GL_VCHRTYPE t
     WHERE t.VT_SYSTYPE = sys_code
     ORDER BY t.VT_CODE;
END //

-- Every voucher type.
DROP PROCEDURE IF EXISTS GL_ACC_VCHRTYP_GET_ALL //
CREATE PROCEDURE GL_ACC_VCHRTYP_GET_ALL()
BEGIN
    SELECT t.*
      FROM GL_VCHRTYPE t
     ORDER BY t.VT_CO_CODE, t.VT_CODE;
END //

-- One voucher type of a company. The parameters carry the names the data layer passes, so the
-- columns are qualified with the table alias.
DROP PROCEDURE IF EXISTS GL_VCHRTYP_GET_BY_ID //
CREATE PROCEDURE GL_VCHRTYP_GET_BY_ID(IN VT_CODE VARCHAR(20), IN VT_COM_CODE VARCHAR(20))
BEGIN
    SELECT t.*
      FROM GL_VCHRTYPE t
     WHERE t.VT_CODE = VT_CODE
       AND t.VT_CO_CODE = VT_COM_CODE;
END //

DELIMITER ;
