/* Tables the reports read that no area writes yet (issue 11, reports side).
   DETAILPENJUALANBAHAN: the ingredients a sale used; LaporanRepository (.6/.7, profit per item and per
   transaction) reads NOMORPENJUALAN, JUMLAH, HARGABELI1, HARGABELI2. Made only when missing, so the sales
   area may define it (and write it) in its own file. */
SET TERM ^ ;
EXECUTE BLOCK AS
BEGIN
  IF (NOT EXISTS(SELECT 1 FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = 'DETAILPENJUALANBAHAN')) THEN
    EXECUTE STATEMENT 'CREATE TABLE DETAILPENJUALANBAHAN (NOMORPENJUALAN VARCHAR(30), KODEBARANG VARCHAR(20),
      IDSATUAN INTEGER, JUMLAH NUMERIC(18,4) DEFAULT 0, HARGABELI1 NUMERIC(18,2) DEFAULT 0, HARGABELI2 NUMERIC(18,2) DEFAULT 0)';
END^
SET TERM ; ^
COMMIT;
