CREATE TABLE `catempresadonataria_tmp`(
  `ClaveIEDU` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  UNIQUE KEY `IdEmpresa` (`IdEmpresa`),
  KEY `ClaveIEDU` (`ClaveIEDU`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci