CREATE TABLE `cataddendas_tmp`(
  `idEmpresa` int(11) DEFAULT NULL,
  KEY `NewIndex1` (`idEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci