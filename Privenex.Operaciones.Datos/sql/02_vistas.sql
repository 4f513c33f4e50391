-- Privenex main database: views.
--
-- DespachoFull: one row per dispatch with the columns DespachoFullDA.loadDespachoFull reads
-- ("Select * from DespachoFull"). FechaVencimiento is the earliest expiry of the dispatch's
-- items; items are linked by NroDespacho (DespachoItems.Despacho_ID is not always filled), and a
-- dispatch without items has NULL there. FOB, FLETE, SEGURO, TOTAL_BULTOS and the weights are
-- FLOAT columns, so they come back as SQL real (C# float), which the reader's (float) cast needs.
CREATE VIEW DespachoFull AS
SELECT
    D.ID,
    D.CUIT_DESPACHANTE,
    D.CUIT_IMPOEXPO,
    D.VIA,
    D.FECHA_OFICIALIZACION,
    D.CANAL,
    D.VENDEDOR,
    D.FOB,
    D.FOB_MONEDA,
    D.FLETE,
    D.FLETE_MONEDA,
    D.SEGURO,
    D.SEGURO_MONEDA,
    D.AGENTE_TRANSPORTE,
    D.NUMERO_TRANSPORTE,
    D.DOCUMENTO_TRANSPORTE,
    D.TOTAL_BULTOS,
    D.PESO_BRUTO,
    D.PESO_GUIA,
    D.UsuarioID,
    D.NroDespacho,
    D.CondicionVenta,
    D.DescripcionCondicionVenta,
    D.Estado,
    D.Subregimen,
    (SELECT MIN(I.FechaVencimiento) FROM DespachoItems I WHERE I.NroDespacho = D.NroDespacho) AS FechaVencimiento,
    D.Destinacion,
    D.FechaArribo,
    D.Manifiesto,
    D.MedioTransporte,
    D.MotivoDeAnulacion,
    D.Tipo,
    D.VencimientoTemporal
FROM Despacho D;
