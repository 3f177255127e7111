CREATE TABLE `cfdconceptos_tmp`(
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdCFDFacturas` int(11) DEFAULT NULL,
  `ClaveIEDU` varchar(100) DEFAULT NULL,
  KEY `NewIndex1` (`IdEmpresa`),
  KEY `NewIndex2` (`IdCFDFacturas`),
  KEY `ClaveIEDU` (`ClaveIEDU`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci