/* Procedures most areas use. Parameters go by position, in the callers' order. */
SET TERM ^ ;

/* SELECT KODE FROM BUATKODETRANSAKSI('SALDO AWAL HUTANG') (004 KodeTransaksiHelper, 009 HelperRepository,
   HutangDao/HutangRepository): the JENISTRANSAKSI code of a transaction named by its name.
   A trade payable/receivable ('HUTANG USAHA' / 'PIUTANG USAHA') is the credit purchase/sale itself. */
CREATE PROCEDURE BUATKODETRANSAKSI (NAMATRANSAKSI VARCHAR(100))
RETURNS (KODE VARCHAR(10))
AS
BEGIN
  IF (UPPER(NAMATRANSAKSI) = 'HUTANG USAHA') THEN NAMATRANSAKSI = 'PEMBELIAN KREDIT';
  IF (UPPER(NAMATRANSAKSI) = 'PIUTANG USAHA') THEN NAMATRANSAKSI = 'PENJUALAN KREDIT';
  FOR SELECT KODE FROM JENISTRANSAKSI WHERE UPPER(NAMA) = UPPER(:NAMATRANSAKSI) INTO :KODE DO
    SUSPEND;
END^

/* CEKKODEDIGUNAKAN(kode, column, table) (009 HelperRepository.CekKodeDigunakan): KODE is the value
   when a row of the table holds it in that column, else NULL. Names are checked against the
   system tables before they are put into the statement. */
CREATE PROCEDURE CEKKODEDIGUNAKAN (KODETRANSAKSI VARCHAR(100), CARI VARCHAR(31), NAMATABEL VARCHAR(31))
RETURNS (KODE VARCHAR(100))
AS
BEGIN
  KODE = NULL;
  IF (EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS
             WHERE RDB$RELATION_NAME = UPPER(TRIM(:NAMATABEL)) AND RDB$FIELD_NAME = UPPER(TRIM(:CARI)))) THEN
    EXECUTE STATEMENT ('SELECT FIRST 1 ' || UPPER(TRIM(CARI)) || ' FROM ' || UPPER(TRIM(NAMATABEL))
                       || ' WHERE ' || UPPER(TRIM(CARI)) || ' = ?') (KODETRANSAKSI) INTO :KODE;
  SUSPEND;
END^

SET TERM ; ^
COMMIT;
