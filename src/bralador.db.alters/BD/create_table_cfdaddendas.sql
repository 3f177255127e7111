CREATE TABLE `cfdaddendas_tmp`(
  `idCfdFactura` int(11) DEFAULT NULL,
  UNIQUE KEY `uk_idCfdFactura` (`idCfdFactura`),
  KEY `idCfdFactura` (`idCfdFactura`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci