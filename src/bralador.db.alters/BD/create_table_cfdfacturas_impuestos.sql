CREATE TABLE `cfdfacturas_impuestos_tmp`(
  `idCfdFactura` int(11) DEFAULT NULL,
  KEY `idCfdFactura` (`idCfdFactura`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci