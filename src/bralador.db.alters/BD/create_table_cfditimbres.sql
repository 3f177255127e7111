CREATE TABLE `cfditimbres_tmp`(
  `idEmpresa` int(11) DEFAULT NULL,
  `idCfdFactura` int(11) DEFAULT NULL,
  KEY `NewIndex2` (`idEmpresa`),
  KEY `NewIndex3` (`idCfdFactura`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci